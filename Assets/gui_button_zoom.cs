/*
 * Steps the camera zoom through the static flags on camera_follow_player on each release, and sets
 * game_manager.GuiInteractionIsHappening while the pointer is over the button.
 */
using System;
using UnityEngine;

[Serializable]
public class gui_button_zoom : MonoBehaviour
{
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
        // From ZoomLevel1 the click sets only GUIZoomLevel2, and from ZoomLevel2 it sets
        // GUIZoomLevel3. From ZoomLevel3 it sets GUIZoomLevelReset and clears all three level
        // flags. The ZoomLevel2 branch leaves GUIZoomLevelReset as it is.
        if (camera_follow_player.ZoomLevel3)
        {
        	camera_follow_player.GUIZoomLevelReset = true;
        	camera_follow_player.GUIZoomLevel1 = false;
        	camera_follow_player.GUIZoomLevel2 = false;
        	camera_follow_player.GUIZoomLevel3 = false;
        }
        if (camera_follow_player.ZoomLevel2)
        {
        	camera_follow_player.GUIZoomLevel1 = false;
        	camera_follow_player.GUIZoomLevel2 = false;
        	camera_follow_player.GUIZoomLevel3 = true;
        }
        if (camera_follow_player.ZoomLevel1)
        {
        	camera_follow_player.GUIZoomLevelReset = false;
        	camera_follow_player.GUIZoomLevel1 = false;
        	camera_follow_player.GUIZoomLevel2 = true;
        	camera_follow_player.GUIZoomLevel3 = false;
        }
    }

    public virtual void Main()
    {
    }
}
