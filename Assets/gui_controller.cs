/*
 * Pulls the object toward the mouse while it is pressed and eases it back to its start otherwise.
 * The mouse callbacks set ClickDown and game_manager.GuiInteractionIsHappening, and Update reads
 * ClickDown each frame.
 */
using System;

using UnityEngine;

[System.Serializable]
public class gui_controller : MonoBehaviour {

    public bool ClickDown;

    private Vector3 TargetPosition;
    private Vector3 StartingPosition;

    public float MoveSpeed = 1f;

    void Start ()
    {
        // Captured once, so the object always returns to the same resting point.
        StartingPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
	    TargetPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Input.mousePosition.z);

        // Each frame moves deltaTime*MoveSpeed of the remaining gap (2% at speed 1 and 0.02 s).
        // The target is half the mouse pixel position, so (800,600) gives (400,300,0).
        if (ClickDown)
            transform.position = Vector3.Lerp(transform.position, new Vector3(Input.mousePosition.x/2f, Input.mousePosition.y/2f, 0f), Time.deltaTime * MoveSpeed);

        if (!ClickDown)
            transform.position = Vector3.Lerp(transform.position, StartingPosition, Time.deltaTime * MoveSpeed);

	}
    void OnMouseEnter()
    {
        game_manager.GuiInteractionIsHappening = true;
    }

    void OnMouseDown()
    {
        game_manager.GuiInteractionIsHappening = true;
        ClickDown = true;
    }

    void OnMouseOver()
    {
        game_manager.GuiInteractionIsHappening = true;
    }

    /// <summary>
    /// Leaving the object ends a drag just as releasing the button does.
    /// </summary>
    void OnMouseExit()
    {
        game_manager.GuiInteractionIsHappening = false;
        ClickDown = false;
    }

    void OnMouseUp()
    {
        game_manager.GuiInteractionIsHappening = false;
        ClickDown = false;
    }
}
