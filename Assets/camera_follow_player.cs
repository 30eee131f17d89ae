/*
 * Keeps the camera at a fixed offset from the player every frame and moves its height between
 * three zoom levels. Releasing the zoom key or moving the scroll wheel steps through level 1, then
 * 2, then 3, then a short reset back to 1. The public static GUI flags can also ask for a level.
 * The level flags only choose a target height; Update moves CameraHeight one unit per frame toward
 * a multiple of the starting height.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class camera_follow_player : MonoBehaviour
{
    public GameObject PlayerObject;
    public float CameraHeight;
    public float XDifferential;
    public float ZDifferential;
    /// <summary>
    /// A copy of the inspector CameraHeight, taken in Start; the zoom levels aim at 1, 2 and 3
    /// times this value.
    /// </summary>
    private float StartingCameraHeight;
    private float StartingXDifferential;
    private float StartingZDifferential;
    public KeyCode ZoomButton;
    [NonSerialized]
    public static bool ZoomLevel1 = true;
    [NonSerialized]
    public static bool ZoomLevel2;
    [NonSerialized]
    public static bool ZoomLevel3;
    [NonSerialized]
    public static bool ZoomLevelReset;
    /// <summary>
    /// While a GUI flag is set, Update calls the matching Go method every frame. Each Go method
    /// sets its own GUI flag, so the chosen level is applied again each frame until another Go
    /// method replaces it.
    /// </summary>
    [NonSerialized]
    public static bool GUIZoomLevel1;
    [NonSerialized]
    public static bool GUIZoomLevel2;
    [NonSerialized]
    public static bool GUIZoomLevel3;
    [NonSerialized]
    public static bool GUIZoomLevelReset;
    public camera_follow_player() {
        CameraHeight = 25;
        XDifferential = 20;
        ZDifferential = 20;
    }
    public virtual void Start() {
        StartingCameraHeight = CameraHeight;
        StartingXDifferential = XDifferential;
        StartingZDifferential = ZDifferential;
    }
    public virtual void Update() {
        // Only the position is set. The height comes from CameraHeight, and x and z keep a fixed
        // offset from the player. With the defaults, a player at (0, 0, 0) puts the camera at (20,
        // 25, -20).
        var cameraPosition = transform.position;
        cameraPosition.y = CameraHeight;
        cameraPosition.x = PlayerObject.transform.position.x + XDifferential;
        cameraPosition.z = PlayerObject.transform.position.z - ZDifferential;
        transform.position = cameraPosition;
        if (GUIZoomLevelReset) {
            StartCoroutine(GoZoomLevelReset());
        }
        if (GUIZoomLevel3) {
            GoZoomLevel3();
        }
        if (GUIZoomLevel2) {
            GoZoomLevel2();
        }
        if (GUIZoomLevel1) {
            GoZoomLevel1();
        }
        // GetKeyUp fires once, on release. The chain tests the highest level first, so each press
        // moves exactly one step: 1 to 2, 2 to 3, 3 to reset.
        if (Input.GetKeyUp(ZoomButton)) {
            if (ZoomLevel3) {
                StartCoroutine(GoZoomLevelReset());
            } else {
                if (ZoomLevel2) {
                    GoZoomLevel3();
                } else {
                    if (ZoomLevel1) {
                        GoZoomLevel2();
                    }
                }
            }
        }
        // Any nonzero scroll in either direction moves the same cycle, once for each frame the
        // axis is nonzero.
        if (Input.GetAxis("Mouse ScrollWheel") != 0) {
            if (ZoomLevel3) {
                StartCoroutine(GoZoomLevelReset());
            } else {
                if (ZoomLevel2) {
                    GoZoomLevel3();
                } else {
                    if (ZoomLevel1) {
                        GoZoomLevel2();
                    }
                }
            }
        }
        // Height changes by one unit per frame, not per second. The reset lowers it while it is at
        // or above the starting height, so a start of 25 settles at 24.
        if (ZoomLevelReset) {
            if (!(CameraHeight < (StartingCameraHeight * 1))) {
                CameraHeight--;
                XDifferential -= 0;
                ZDifferential -= 0;
            }
        }
        // Level 3 raises the height while it is at most three times the start, so a start of 25
        // stops at 76, and level 2 stops at 51. Neither level lowers a height already above its
        // target, and both wait while ZoomLevelReset is set.
        if (ZoomLevel3) {
            if (!(CameraHeight > (StartingCameraHeight * 3))) {
                if (!ZoomLevelReset) {
                    CameraHeight++;
                    XDifferential += 0;
                    ZDifferential += 0;
                }
            }
        }
        if (ZoomLevel2) {
            if (!(CameraHeight > (StartingCameraHeight * 2))) {
                if (!ZoomLevelReset) {
                    CameraHeight++;
                    XDifferential += 0;
                    ZDifferential += 0;
                }
            }
        }
        if (ZoomLevel1) {
            if (!(CameraHeight < (StartingCameraHeight * 1))) {
                if (!ZoomLevelReset) {
                    CameraHeight--;
                    XDifferential -= 0;
                    ZDifferential -= 0;
                }
            }
        }
    }
    public virtual void GoZoomLevel1() {
        ZoomLevelReset = false;
        ZoomLevel1 = true;
        ZoomLevel2 = false;
        ZoomLevel3 = false;
        GUIZoomLevelReset = false;
        GUIZoomLevel1 = true;
        GUIZoomLevel2 = false;
        GUIZoomLevel3 = false;
    }
    public virtual void GoZoomLevel2() {
        ZoomLevel1 = false;
        ZoomLevel2 = true;
        ZoomLevel3 = false;
        GUIZoomLevel1 = false;
        GUIZoomLevel2 = true;
        GUIZoomLevel3 = false;
    }
    public virtual void GoZoomLevel3() {
        ZoomLevel1 = false;
        ZoomLevel2 = false;
        ZoomLevel3 = true;
        GUIZoomLevel1 = false;
        GUIZoomLevel2 = false;
        GUIZoomLevel3 = true;
    }
    /// <summary>
    /// Clears every level and sets the reset flags, then waits 0.1 s so Update's reset branch can
    /// lower the height, then switches to level 1. It must be started with StartCoroutine; calling
    /// the iterator directly runs none of its body.
    /// </summary>
    public virtual IEnumerator GoZoomLevelReset() {
        ZoomLevelReset = true;
        ZoomLevel1 = false;
        ZoomLevel2 = false;
        ZoomLevel3 = false;
        GUIZoomLevelReset = true;
        GUIZoomLevel1 = false;
        GUIZoomLevel2 = false;
        GUIZoomLevel3 = false;
        yield return new WaitForSeconds(0.1f);
        GoZoomLevel1();
    }
    public virtual void Main() {}
}
