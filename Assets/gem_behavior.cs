/*
 * Moves one pickup through its life: waiting on its spawner, carried by the player, returned to a
 * pedestal, and reset for the next round. Touching the player detaches it and sets the shared
 * ItemInHand flag, so only one pickup is held at a time. While held and farther than
 * FollowPlayerDistance, it orbits PlayerCenter. Touching the pedestal whose tag matches its
 * enabled type marks it returned and counts it in game_manager.PickupsCollected. When game_manager
 * raises ResetPickupSpawners in level 3, Reset puts it back on its spawner.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class gem_behavior : MonoBehaviour
{
    public bool PickupTypeDiamond;
    public bool PickupTypeCircle;
    public bool PickupTypeSquare;
    public bool PickupTypeStar;
    private bool PickupReturned;
    public Transform PickupReturnedLocation;
    public GameObject ParentObject;
    public Transform ParentTransform;
    public bool RemoveParentObject;
    public float DestroyParentInSeconds;
    public GameObject EnablePedestalObject;
    public GameObject PlayerObject;
    public float FollowPlayerDistance;
    public float FollowPlayerSpeed;
    public Transform PlayerCenter;
    public Vector3 Axis;
    public float OrbitRadius;
    public float OrbitRadiusSpeed;
    public float OrbitRotationSpeed;
    public bool ResetInit;

    public gem_behavior()
    {
        DestroyParentInSeconds = 5;
        FollowPlayerSpeed = 1;
        Axis = Vector3.up;
        OrbitRadius = 2f;
        OrbitRadiusSpeed = 0.5f;
        OrbitRotationSpeed = 80f;
    }

    public virtual void Update()
    {
        // After pickup, the detached parent object sinks 0.07 units each frame until it is
        // switched off DestroyParentInSeconds later.
        if (RemoveParentObject && ParentObject)
        	ParentObject.transform.position = new Vector3(ParentObject.transform.position.x, ParentObject.transform.position.y - 0.07f, ParentObject.transform.position.z);
        float distance = Vector3.Distance(PlayerObject.transform.position, transform.position);
        if (game_manager.ItemInHand && transform.parent == null && !(distance <= FollowPlayerDistance) && !PickupReturned)
        {
        	// Snaps the pickup to OrbitRadius from PlayerCenter along its current direction, then
        	// rotates it around Axis through that point at OrbitRotationSpeed degrees per second.
        	transform.position = (transform.position - PlayerCenter.position).normalized * OrbitRadius + PlayerCenter.position;
        	transform.RotateAround(PlayerCenter.position, Axis, OrbitRotationSpeed * Time.deltaTime);
        	Vector3 desiredRadiusPosition = (transform.position - PlayerCenter.position).normalized * OrbitRadius + PlayerCenter.position;
        	transform.position = Vector3.MoveTowards(transform.position, desiredRadiusPosition, Time.deltaTime * OrbitRadiusSpeed);
        }
        if (PickupReturned)
        {
        	// A returned pickup moves up to 1 unit per frame toward y = 10 above its return
        	// location, with its collider off so it makes no further contacts.
        	transform.position = Vector3.MoveTowards(transform.position, new Vector3(PickupReturnedLocation.position.x, 10, PickupReturnedLocation.position.z), 1f);
        	collider.enabled = false;
        }
        // ResetInit stays true for the one second Reset waits, which matches the one second
        // game_manager keeps ResetPickupSpawners raised, so Reset starts once per round.
        if (game_manager.ResetPickupSpawners && (!ResetInit) && Application.loadedLevel == 3)
        	StartCoroutine(Reset());
    }

    public virtual IEnumerator OnCollisionEnter(Collision ItemCollision)
    {
        // Requires that no item is already held and that the pickup is still parented, so a
        // carried or returned pickup cannot be picked up again.
        if ((!game_manager.ItemInHand) && ItemCollision.gameObject.tag == "Player" && transform.parent != null)
        {
        	game_manager.ItemInHand = true;
        	transform.parent = null;
        	RemoveParentObject = true;
        	audio.Play();
        	Physics.IgnoreCollision(ItemCollision.collider, collider);
        	// The coroutine pauses here, so ParentObject is hidden DestroyParentInSeconds (5 by
        	// default) after pickup.
        	yield return new WaitForSeconds(DestroyParentInSeconds);
        	ParentObject.SetActive(false);
        }
        // Each of the four checks needs both the matching type flag and the matching pedestal tag,
        // so with one type flag set, only that pedestal accepts this pickup.
        if (PickupTypeDiamond && ItemCollision.gameObject.tag == "Pedestal_Diamond" && (!PickupReturned))
        {
        	EnablePedestalObject.gameObject.SetActive(true);
        	PickupReturned = true;
        	ItemNotInHand();
        	audio.Play();
        }
        if (PickupTypeCircle && ItemCollision.gameObject.tag == "Pedestal_Circle" && (!PickupReturned))
        {
        	EnablePedestalObject.gameObject.SetActive(true);
        	PickupReturned = true;
        	ItemNotInHand();
        	audio.Play();
        }
        if (PickupTypeSquare && ItemCollision.gameObject.tag == "Pedestal_Square" && (!PickupReturned))
        {
        	EnablePedestalObject.gameObject.SetActive(true);
        	PickupReturned = true;
        	ItemNotInHand();
        	audio.Play();
        }
        if (PickupTypeStar && ItemCollision.gameObject.tag == "Pedestal_Star" && (!PickupReturned))
        {
        	EnablePedestalObject.gameObject.SetActive(true);
        	PickupReturned = true;
        	ItemNotInHand();
        	audio.Play();
        }
    }

    public virtual void ItemNotInHand()
    {
        // The chain adds one to PickupsCollected for values 0 to 3 (3 becomes 4, 2 becomes 3, 1
        // becomes 2, 0 becomes 1). Checking from 3 downward means a result is never matched by a
        // later check; ascending checks would carry 0 all the way to 4. A value of 4 or more is
        // left unchanged.
        game_manager.ItemInHand = false;
        if (game_manager.PickupsCollected == 3)
        	game_manager.PickupsCollected += game_manager.PickupsCollected - 2;
        if (game_manager.PickupsCollected == 2)
        	game_manager.PickupsCollected += game_manager.PickupsCollected - 1;
        if (game_manager.PickupsCollected == 1)
        	game_manager.PickupsCollected += game_manager.PickupsCollected;
        if (game_manager.PickupsCollected == 0)
        	game_manager.PickupsCollected += game_manager.PickupsCollected + 1;
    }

    public virtual IEnumerator Reset()
    {
        // Reactivates the spawner, puts it at a fixed height, and turns the collider back on
        // before reattaching the pickup.
        ParentObject.SetActive(true);
        ResetInit = true;
        PickupReturned = false;
        RemoveParentObject = false;
        collider.enabled = true;
        ParentTransform.position = new Vector3(ParentTransform.position.x, 5.393668f, ParentTransform.position.z);
        // Reparenting is what game_manager.Update checks to turn the spawner on, and it lets
        // OnCollisionEnter accept a pickup again.
        transform.parent = ParentTransform.transform;
        transform.position = new Vector3(ParentTransform.position.x, 7.4083f, ParentTransform.position.z);
        yield return new WaitForSeconds(1);
        ResetInit = false;
    }

    public virtual void Main()
    {
    }
}
