/*
 * Destroys its game object destroyTime seconds after it starts, five by default.
 */
using UnityEngine;

[System.Serializable]
public class SM_destroyThisTimed : MonoBehaviour {

	public float destroyTime;



	public SM_destroyThisTimed(){
		destroyTime = 5;
	}

	public void Start(){
		Destroy(gameObject, destroyTime);
	}

	public void Update(){
	}
}
