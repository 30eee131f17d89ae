using UnityEngine;

/// <summary>
/// Moves a marker toward where the player clicks on a horizontal plane, or pins it to the player
/// while AutoRun is set.
/// </summary>
public class marker_behavior : MonoBehaviour {

    public bool RotateRight = true;
    public bool RotateLeft;
    public float RotateSpeed = 1.0f;

    private bool ClickDown;
    public KeyCode ClickButton;
    public KeyCode ClickButtonBackup;

    public int TargetSpeed;
    private Vector3 TargetPosition;

    public GameObject PlayerObject;

    //When this is true we want to pin and parent the Auto Marker 
    //Then when released we need to swap back to follow mouse cursor
    public static bool AutoRun = false;
	
	// Update is called once per frame
	void Update () {
        if(RotateRight == true)
            transform.Rotate(Vector3.forward * (Time.deltaTime * (RotateSpeed * 0.5f)));
        if(RotateLeft == true)
            transform.Rotate(Vector3.back * (Time.deltaTime * (RotateSpeed * 0.5f)));



        //Mouse Controls the Marker 
        if(Input.GetKeyDown(ClickButton) || Input.GetKeyDown(ClickButtonBackup) )
        {
            ClickDown = true;
        }
        if (Input.GetKeyUp(ClickButton) || Input.GetKeyUp(ClickButtonBackup))
        {
            ClickDown = false;
        }

        if(ClickDown == true && game_manager.GuiInteractionIsHappening == false && AutoRun == false)
        {
            // The plane passes through the marker itself, so the click is projected at the
            // marker's height.
            Plane playerPlane = new Plane(Vector3.up, transform.position);
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            float hitdist = 0.0f;

            // If the ray misses the plane, the previous TargetPosition is kept.
            if(playerPlane.Raycast(ray, out hitdist))
            {
                TargetPosition = ray.GetPoint(hitdist);
            }
            transform.position = Vector3.Lerp(transform.position, TargetPosition, Time.deltaTime * TargetSpeed);            
        }

        //When released we need to swap back to follow mouse cursor
        if (AutoRun == true)
            transform.parent = PlayerObject.transform;
        if (AutoRun == false)
            transform.parent = null;
        if (transform.parent == null)
            AutoRun = false;
        // A held click always cancels AutoRun, returning control to the mouse.
        if (ClickDown == true)
            AutoRun = false;



        // Fixed set 0.01f for Imported Orthographic Y 2D view
        Vector3 FixedPosition = transform.position;
        // Y is forced each frame so movement and parenting never lift the marker off the ground
        // plane.
        FixedPosition.y = 0.01f;
        transform.position = FixedPosition;
	}
}
