using UnityEngine;

/// <summary>
/// Slides the object right, jumping back to StartingX once it passes ResetThresholdX.
/// </summary>
public class polish_menu_light : MonoBehaviour
{
    public float LightSpeed = 1.0f;
    public float StartingX = -2.0f;
    public float ResetThresholdX = -2.0f;
	
	// Update is called once per frame
	void Update ()
    {
        // move right
        transform.Translate(Vector3.right *  Time.deltaTime * LightSpeed);

        // move back to start when X passes the threshold
        if (transform.position.x > ResetThresholdX)
        {
            Vector3 ResetPosition = transform.position;
            ResetPosition.x = StartingX;
            transform.position = ResetPosition;
        }

    }
}
