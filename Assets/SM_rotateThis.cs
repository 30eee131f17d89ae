/*
 * Spins the object each frame by the per-axis rates in degrees per second, scaled by frame time so
 * the speed ignores frame rate.
 */
using UnityEngine;

[System.Serializable]
public class SM_rotateThis : MonoBehaviour {

	public float rotationSpeedX;
	public float rotationSpeedY;
	public float rotationSpeedZ;
	Vector3 rotationVector;



	public SM_rotateThis(){
		rotationSpeedX = 90;
		rotationVector = new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ);
	}

	public void Update(){
		transform.Rotate(new Vector3(rotationSpeedX, rotationSpeedY, rotationSpeedZ) * Time.deltaTime);
	}
}
