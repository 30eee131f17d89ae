/*
 * Spins the object about its X axis at half of RotateSpeed degrees per second. With both flags
 * set, the two equal and opposite turns cancel out.
 */
using UnityEngine;

public class rotate : MonoBehaviour {

    public bool RotateRight = true;
    public bool RotateLeft;
    public float RotateSpeed = 1;
	
	// Update is called once per frame
	void Update () {
        if(RotateRight == true)
            transform.Rotate(Vector3.right * (Time.deltaTime * (RotateSpeed * 0.5f)));
        if(RotateLeft == true)
            transform.Rotate(Vector3.left * (Time.deltaTime * (RotateSpeed * 0.5f)));
    }
}
