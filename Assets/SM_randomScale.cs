/*
 * Scales the object uniformly by one random factor between minScale and maxScale, chosen once at
 * start.
 */
using UnityEngine;

[System.Serializable]
public class SM_randomScale : MonoBehaviour {

	public float minScale;
	public float maxScale;



	public SM_randomScale(){
		minScale = 1;
		maxScale = 2;
	}

	public void Start(){
		float scalar = Random.Range(minScale, maxScale);
		transform.localScale = new Vector3(scalar, scalar, scalar);
	}

	public void Update(){
	}
}
