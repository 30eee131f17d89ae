using UnityEngine;

/// <summary>
/// Slides the object down forever, jumping back to StartingY whenever it falls below
/// ResetThresholdY.
/// </summary>
public class light_beacon : MonoBehaviour
{
    public float LightSpeed = 1.0f;
    public float StartingY = -2.0f;
    public float ResetThresholdY = -2.0f;
	
	// Update is called once per frame
	void Update ()
    {
        // move down
        transform.Translate(Vector3.down *  Time.deltaTime * LightSpeed);

        // move back to start when Y drops below the threshold
        if (transform.position.y < ResetThresholdY)
        {
            // With the default equal values, StartingY is the threshold itself, so it resets as
            // soon as it moves below it.
            Vector3 ResetPosition = transform.position;
            ResetPosition.y = StartingY;
            transform.position = ResetPosition;
        }

    }
}
