/*
 * Rotates the object about its X axis at a speed that alternately ramps down and up. After
 * Phase1StartInXSeconds, RotatePhase1 and RotatePhase2 take turns through PhaseLoopBreak, each
 * setting RotationAccelerate for two seconds. Update adds or subtracts RotationScale from
 * RotateSpeed on each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class polish_menu_rotation : MonoBehaviour
{
    public float Phase1StartInXSeconds;

    public float RotateSpeed = 1.0f;
    public bool RotationDecelerate;
    public bool RotationAccelerate;
    public float RotationScale = 0.01f;

    // Use this for initialization
    IEnumerator Start ()
    {
        yield return new WaitForSeconds(Phase1StartInXSeconds);
        StartCoroutine(RotatePhase1());
    }

    void Update()
    {
        // RotationAccelerate starts false, so the speed already drops before phase 1 begins. The
        // step is per frame: at 60 fps with scale 0.01, a two-second phase changes RotateSpeed by
        // about 1.2.
        if (RotationAccelerate == true)
            RotateSpeed += RotationScale;
        else
            RotateSpeed -= RotationScale;

        transform.Rotate(Vector3.right * (Time.deltaTime * (RotateSpeed * 0.25f)));
    }

    IEnumerator RotatePhase1()
    {
        RotationAccelerate = false;
        RotationDecelerate = true;
        yield return new WaitForSeconds(2.0f);

        PhaseLoopBreak();
    }

    IEnumerator RotatePhase2()
    {
        RotationAccelerate = true;
        RotationDecelerate = false;
        yield return new WaitForSeconds(2.0f);

        PhaseLoopBreak();
    }

    /// <summary>
    /// After phase 1, RotationAccelerate is false, so phase 2 starts; after phase 2 it is true, so
    /// phase 1 starts. The chain never ends.
    /// </summary>
    public void PhaseLoopBreak()
    {
        if (RotationAccelerate == true)
            StartCoroutine(RotatePhase1());
        else
            StartCoroutine(RotatePhase2());

    }
}
