/*
 * Shows the current round number as GUI text that fades in by FadeSpeed alpha each frame. When
 * UseFadeOut is set, the text fades out again FadeOutInXSeconds later. Each time game_manager
 * raises ResetPickupSpawners, NewRound restarts the cycle from transparent text.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class gui_nonphysical_gui_manager : MonoBehaviour
{
    public float FadeSpeed;
    private bool FadingIn;
    public bool UseFadeOut;
    public bool FadeOut;
    public float FadeOutInXSeconds;
    public bool NewRoundStarting;

    public gui_nonphysical_gui_manager()
    {
        FadeSpeed = 0.05f;
        FadingIn = true;
        FadeOutInXSeconds = 5;
    }

    public virtual IEnumerator Start()
    {
        guiText.color = new Color(1f, 1f, 1f, 0);
        if (UseFadeOut)
        {
        	yield return new WaitForSeconds(FadeOutInXSeconds);
        	BeginFadeOut();
        }
    }

    public virtual void Update()
    {
        guiText.text = "Round " + game_manager.RoundNumber.ToString();
        if (guiText.material.color.a > 0.999f && FadingIn)
        	FadingIn = false;
        // Alpha is clamped to the range 0 to 1 before the fade step below, so it can overshoot by
        // one FadeSpeed for a single frame. At 0.05 per frame, a full fade takes 20 frames.
        if (guiText.color.a > 1)
        {
        	Color clampedColor = guiText.color;
        	clampedColor.a = 1;
        	guiText.color = clampedColor;
        }
        if (guiText.color.a < 0)
        {
        	Color clampedColor = guiText.color;
        	clampedColor.a = 0;
        	guiText.color = clampedColor;
        }
        if (guiText.color.a < 1 && (!FadeOut))
        {
        	Color fadedColor = guiText.color;
        	fadedColor.a += FadeSpeed;
        	guiText.color = fadedColor;
        }
        // Once FadeOut is set, alpha keeps dropping each frame and the clamp above holds it at 0.
        if (FadeOut)
        {
        	Color fadedColor = guiText.color;
        	fadedColor.a -= FadeSpeed;
        	guiText.color = fadedColor;
        }
        if (game_manager.ResetPickupSpawners && (!NewRoundStarting))
        	StartCoroutine(NewRound());
    }

    public virtual void BeginFadeOut()
    {
        FadeOut = true;
    }

    public virtual IEnumerator NewRound()
    {
        // NewRoundStarting stays set for any fade-out wait plus one second, longer than
        // game_manager keeps ResetPickupSpawners raised, so the cycle restarts once per round.
        NewRoundStarting = true;
        FadeOut = false;
        guiText.color = new Color(1f, 1f, 1f, 0);
        if (UseFadeOut)
        {
        	yield return new WaitForSeconds(FadeOutInXSeconds);
        	BeginFadeOut();
        }
        yield return new WaitForSeconds(1);
        NewRoundStarting = false;
    }

    public virtual void Main()
    {
    }
}
