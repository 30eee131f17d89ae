/*
 * Draws a full-screen texture whose alpha falls from 1 at scene start and rises again before a
 * level load. Start sets alpha to 1 and fadeDir to -1. OnGUI moves alpha by fadeDir * fadeSpeed
 * per second, clamped to 0 to 1. The fadeOut coroutine sets fadeDir to 1, waits, and then loads
 * levelToLoad.
 */
using UnityEngine;
using System.Collections;

public class load_level_fade : MonoBehaviour {

	public Texture2D fadeOutTexture;
	public float fadeSpeed = 0.3f;
	public bool instantLoadLevel;
	public int instantLoadLevelNumber;
    
    /// <summary>
    /// Static, so every instance shares one value; fadeOut reads it when it loads.
    /// </summary>
    public static int levelToLoad = 1;
	public bool delayFadeOut;
	public float delayFadeTime;
    public float loadLevelInSeconds;

    private int drawDepth = -1000;
	private float alpha = 1.0f;
	int fadeDir = -1;
	
	void OnGUI() 
	{
		// At fadeSpeed 0.3, a full change from 1 to 0 takes about 3.3 seconds.
		alpha += fadeDir * fadeSpeed * Time.deltaTime;		
		alpha = Mathf.Clamp01(alpha);
		
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeOutTexture); 
	}
	
	public void fadeIn () 
	{
		fadeDir = -1;	
	}
	
	public IEnumerator fadeOut()
	{
		if(delayFadeOut == false)
		{
			fadeDir = 1;
			// The load happens after loadLevelInSeconds whether or not alpha has reached 1 by
			// then.
			yield return new WaitForSeconds(loadLevelInSeconds); //change to fully opaque texture after.
			Application.LoadLevel(levelToLoad);
		}

		if(delayFadeOut == true)
		{
			
			yield return new WaitForSeconds(delayFadeTime);
			fadeDir = 1;
			yield return new WaitForSeconds(loadLevelInSeconds); //change to fully opaque texture after.
			Application.LoadLevel(levelToLoad);
		}	
	}

	void Start()
	{
		alpha = 1;
		fadeIn ();
		// Loads instantLoadLevelNumber at once, without waiting for any fade.
		if(instantLoadLevel == true)
			Application.LoadLevel(instantLoadLevelNumber);
	}	
}
