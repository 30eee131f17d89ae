using UnityEngine;

public class ScoreDraw : MonoBehaviour {

	void Update () {
		// Redrawn every frame, so any script's change shows next frame.
		guiText.text = ScoreInit.score.ToString ();
	}
}
