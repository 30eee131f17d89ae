/*
 * Moves the player across the ground plane toward MarkerTarget, turns it to face the marker,
 * lowers it while no collision holds it up, and plays alternating footstep sounds while it walks.
 * The static PlayerDead flag, which the enemy controller sets on an attack hit, stops movement and
 * makes Dead run once.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class controller_player : MonoBehaviour
{
    public float WalkSpeed;
    [NonSerialized]
    public static bool Walking;
    public float RotationSpeed;
    public Transform MarkerTarget;
    private bool Grounded;
    [NonSerialized]
    public static bool PlayerDead;
    public bool PlayerDeadCheck;
    public GameObject DisableChildMeshObject;
    public GameObject EnableChildDeathCObject;
    public bool SoundPlaying;
    public controller_player() {
        WalkSpeed = 10;
        RotationSpeed = 10;
    }
    public virtual void Update() {
        if (!PlayerDead) {
            // The step is WalkSpeed units per frame, not scaled by time, so the default of 10
            // moves up to 10 units each frame. The player's own y is kept, so only x and z follow
            // the marker.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(MarkerTarget.transform.position.x, transform.position.y, MarkerTarget.transform.position.z), WalkSpeed);
            // Turning and Walking depend on x alone: a player level with the marker in x but not
            // in z counts as arrived.
            if (!(transform.position.x == MarkerTarget.position.x)) {
                var targetRotation = Quaternion.LookRotation(MarkerTarget.transform.position - transform.position, Vector3.up);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, (Time.deltaTime * RotationSpeed));
                var rotationWithoutX = transform.rotation;
                // Zeroing the quaternion's x and z parts leaves only its y and w parts, which
                // keeps the turn about the vertical axis.
                rotationWithoutX.x = 0;
                transform.rotation = rotationWithoutX;
                var rotationWithoutZ = transform.rotation;
                rotationWithoutZ.z = 0;
                transform.rotation = rotationWithoutZ;
            }
            if (!(transform.position.x == MarkerTarget.position.x)) {
                Walking = true;
            } else {
                Walking = false;
            }
            // Grounded comes from any ongoing collision, not only with the floor. Without one, the
            // player drops 0.2 units per frame.
            if (!Grounded) {
                var fallPosition = transform.position;
                fallPosition.y = (transform.position.y - 0.2f);
                transform.position = fallPosition;
            }
        }
        if (PlayerDead) {
            if (!PlayerDeadCheck) {
                Dead();
            }
        }
        if (Walking) {
            // SoundPlaying stops Update from starting a second sound chain while one is running.
            if (!SoundPlaying) {
                StartCoroutine(WalkingPlaySoundPhase1());
            }
        }
    }
    public virtual void OnCollisionStay() {
        Grounded = true;
    }
    public virtual void OnCollisionExit() {
        Grounded = false;
    }
    public virtual void Dead() {
        PlayerDeadCheck = true;
        DisableChildMeshObject.SetActive(false);
        EnableChildDeathCObject.SetActive(true);
    }
    /// <summary>
    /// The two phases alternate, each playing at a random volume between 0.15 and 0.5 and then
    /// waiting 0.35 s. The chain ends and clears SoundPlaying at the first check that finds Walking
    /// false. After death, Walking keeps its last value, and the PlayerDead guard keeps the chain
    /// silent.
    /// </summary>
    public virtual IEnumerator WalkingPlaySoundPhase1() {
        SoundPlaying = true;
        if (!PlayerDead) {
            audio.volume = UnityEngine.Random.Range(0.15f, 0.5f);
            audio.Play();
        }
        yield return new WaitForSeconds(0.35f);
        if (Walking) {
            StartCoroutine(WalkingPlaySoundPhase2());
        } else {
            SoundPlaying = false;
        }
    }
    public virtual IEnumerator WalkingPlaySoundPhase2() {
        if (!PlayerDead) {
            audio.volume = UnityEngine.Random.Range(0.15f, 0.5f);
            audio.Play();
        }
        yield return new WaitForSeconds(0.35f);
        if (Walking) {
            WalkingPlaySoundPhaseLoopBreak();
        } else {
            SoundPlaying = false;
        }
    }
    public virtual void WalkingPlaySoundPhaseLoopBreak() {
        StartCoroutine(WalkingPlaySoundPhase1());
    }
    public virtual void Main() {}
    static controller_player() {
        Walking = false;
        PlayerDead = false;
    }
}
