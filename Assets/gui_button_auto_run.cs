/*
 * Shows the shared marker_behavior.AutoRun flag as green when on and red when off, and turns it on
 * when clicked; a click never turns it off. While the pointer is over the button, it sets
 * game_manager.GuiInteractionIsHappening, and clears it on exit or release.
 */
using System;
using UnityEngine;

[Serializable]
public class gui_button_auto_run : MonoBehaviour
{
    public virtual void Start()
    {
        guiTexture.color = Color.red;
    }

    public virtual void Update()
    {
        if (marker_behavior.AutoRun)
        	guiTexture.color = Color.green;
        if (!marker_behavior.AutoRun)
        	guiTexture.color = Color.red;
    }

    public virtual void OnMouseEnter()
    {
        game_manager.GuiInteractionIsHappening = true;
    }

    public virtual void OnMouseDown()
    {
        game_manager.GuiInteractionIsHappening = true;
    }

    public virtual void OnMouseOver()
    {
        game_manager.GuiInteractionIsHappening = true;
    }

    public virtual void OnMouseExit()
    {
        game_manager.GuiInteractionIsHappening = false;
    }

    public virtual void OnMouseUp()
    {
        audio.Play();
        game_manager.GuiInteractionIsHappening = false;
        if (!marker_behavior.AutoRun)
        	marker_behavior.AutoRun = true;
    }

    public virtual void Main()
    {
    }
}
