using UnityEngine;

public class TimeDraw : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	
		// Redrawn every frame from the shared static count, as an integer.
		guiText.text = TimeInit.timing.ToString();
	}
}
