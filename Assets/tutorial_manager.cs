/*
 * Runs a timed tutorial once more than three pickups are collected. It fades Object1 out, then
 * reveals Object2 through Object7 one by one; each step waits one second, shows its object, then
 * waits three seconds before chaining to the next. The last step saves completion in PlayerPrefs,
 * sets the level to load to 3, and tells the main camera to fade out.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class tutorial_manager : MonoBehaviour {

	public GameObject Object1;
	public GameObject Object2;
	public GameObject Object3;
	public GameObject Object4;
	public GameObject Object5;
	public GameObject Object6;
	public GameObject Object7;
	bool SequenceStarted = false;

	public void Update(){
		if (game_manager.PickupsCollected > 3)
		{
			((gui_physical_gui_manager)Object1.GetComponent(typeof(gui_physical_gui_manager))).FadeOut = true;
			// Tutorial2 sets the flag before its first yield, so it is already true on the next
			// frame and the chain starts only once.
			if (!(SequenceStarted))
			{
				StartCoroutine(Tutorial2());
			}
		}
	}
	public IEnumerator Tutorial2(){
		SequenceStarted = true;
		yield return new WaitForSeconds(1);
		Object2.SetActive(true);
		yield return new WaitForSeconds(3);
		StartCoroutine(Tutorial3());
	}
	public IEnumerator Tutorial3(){
		SequenceStarted = true;
		yield return new WaitForSeconds(1);
		Object3.SetActive(true);
		yield return new WaitForSeconds(3);
		StartCoroutine(Tutorial4());
	}
	public IEnumerator Tutorial4(){
		SequenceStarted = true;
		yield return new WaitForSeconds(1);
		Object4.SetActive(true);
		yield return new WaitForSeconds(3);
		StartCoroutine(Tutorial5());
	}
	public IEnumerator Tutorial5(){
		SequenceStarted = true;
		yield return new WaitForSeconds(1);
		Object5.SetActive(true);
		yield return new WaitForSeconds(3);
		StartCoroutine(Tutorial6());
	}
	public IEnumerator Tutorial6(){
		SequenceStarted = true;
		yield return new WaitForSeconds(1);
		Object6.SetActive(true);
		yield return new WaitForSeconds(3);
		StartCoroutine(Tutorial7());
	}
	public IEnumerator Tutorial7(){
		SequenceStarted = true;
		PlayerPrefs.SetInt("TutorialCompleted", 1);
		PlayerPrefs.Save();
		yield return new WaitForSeconds(1);
		// Counting from Tutorial2's start, Object7 appears at 21 seconds: five four-second steps,
		// then one second. The fade is sent at 24 seconds.
		Object7.SetActive(true);
		yield return new WaitForSeconds(3);
		load_level_fade.levelToLoad = 3;
		Camera.main.SendMessage("fadeOut");
	}
}
