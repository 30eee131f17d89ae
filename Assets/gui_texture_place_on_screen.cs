/*
 * Moves the GUITexture's pixel inset on every GUI event, either to the screen centre or to the
 * right edge, shifted by the pixel offsets. If both anchors are set, the bottom-right block runs
 * second and its values win.
 */
using UnityEngine;

public class gui_texture_place_on_screen : MonoBehaviour
{    
    public bool AnchorCenter;
    public bool AnchorBottomRight;

    public int XPixelOffset = 0; //Increasing X would scroll image left
    public int YPixelOffset = 0; //Increasing Y would scroll image down

    void OnGUI()
    {        
        if(AnchorCenter == true)
        {
            // Offsets are subtracted, so on an 800 px wide screen with XPixelOffset 100 the
            // inset's x becomes 800/2 - 100 = 300.
            int PositionAtPixel = Screen.width/2 - XPixelOffset;
            var HorizontalPosition = guiTexture.pixelInset;
            HorizontalPosition.x = PositionAtPixel;
            guiTexture.pixelInset = HorizontalPosition;

            int PositionAtPixelVertical = Screen.height/2 - YPixelOffset;
            var VerticalPosition = guiTexture.pixelInset;
            VerticalPosition.y = PositionAtPixelVertical;
            guiTexture.pixelInset = VerticalPosition;
        }


        if (AnchorBottomRight == true)
        {
            int PositionAtPixel = Screen.width - XPixelOffset;
            var HorizontalPosition = guiTexture.pixelInset;
            HorizontalPosition.x = PositionAtPixel;
            guiTexture.pixelInset = HorizontalPosition;

            // Screen.height minus itself is 0, so y is simply -YPixelOffset; an offset of 20 puts
            // the inset at y -20 whatever the screen height.
            int PositionAtPixelVertical = Screen.height - Screen.height - YPixelOffset;
            var VerticalPosition = guiTexture.pixelInset;
            VerticalPosition.y = PositionAtPixelVertical;
            guiTexture.pixelInset = VerticalPosition;
        }
    }
}
