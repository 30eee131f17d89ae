/*
 * Plays the default animation clip at a random speed between minSpeed and maxSpeed, chosen once at
 * start.
 */
using UnityEngine;

[System.Serializable]
public class SM_animSpeedRandomizer : MonoBehaviour {

	public float minSpeed;
	public float maxSpeed;



	public SM_animSpeedRandomizer(){
		minSpeed = 0.7f;
		maxSpeed = 1.5f;
	}

	public void Start(){
		animation[animation.clip.name].speed = Random.Range(minSpeed, maxSpeed);
	}
}
