/*
 * Fades a sprite in from fully transparent to opaque and, if UseFadeOut is set, fades it back out
 * after a delay. Start zeroes the sprite's alpha and, when UseFadeOut is set, waits
 * FadeOutInXSeconds before calling BeginFadeOut. Update then moves alpha by FadeSpeed each frame:
 * up while FadeOut is false, down once it is true, clamping alpha to the range 0 to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class gui_physical_gui_manager : MonoBehaviour
{
    /// <summary>
    /// Alpha changes by this much per frame, not per second, so fade time depends on frame rate: at
    /// 0.05 a full fade in takes about 20 frames.
    /// </summary>
    public float FadeSpeed = 0.05f;
    private bool FadingIn = true;

    public bool UseFadeOut;
    public bool FadeOut; 
    public float FadeOutInXSeconds = 5.0f;

	// Use this for initialization
	IEnumerator Start()
    {
        SpriteRenderer SpriteRendererComponenet =
          (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
        SpriteRendererComponenet.color = new Color(1f, 1f, 1f, 0);
        
        if(UseFadeOut)
        {
            yield return new WaitForSeconds(FadeOutInXSeconds);
            BeginFadeOut();
        }
    }

    void Update()
    {
        SpriteRenderer SpriteRendererComponenet =
          (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));

        if (SpriteRendererComponenet.color.a > 0.999f)
            if (FadingIn == true)
                FadingIn = false;

        if (SpriteRendererComponenet.color.a > 1.0f)
        {
            Color ClampedColor = SpriteRendererComponenet.color;
            ClampedColor.a = 1.0f;
            SpriteRendererComponenet.color = ClampedColor;
        }
        if (SpriteRendererComponenet.color.a < 0.0f)
        {
            Color ClampedColor = SpriteRendererComponenet.color;
            ClampedColor.a = 0.0f;
            SpriteRendererComponenet.color = ClampedColor;
        }

        if (SpriteRendererComponenet.color.a < 1.0f)
            if (FadeOut == false)
            {
                Color FadedColor = SpriteRendererComponenet.color;
                FadedColor.a += FadeSpeed;
                SpriteRendererComponenet.color = FadedColor;
            }

        // Fading out has no stop of its own here; alpha goes below 0 and is reset to 0 by the
        // clamp on the next frame, so the sprite stays hidden.
        if (FadeOut == true)
        {
            Color FadedColor = SpriteRendererComponenet.color;
            FadedColor.a -= FadeSpeed;
            SpriteRendererComponenet.color = FadedColor;
        }
    }

    public void BeginFadeOut()
    {
        FadeOut = true;
    }
}
