using UnityEngine;

public class ScoreIncrementDisable : MonoBehaviour {

	public int ScoreAmount = 1;
	
	void OnDisable () {
		// Runs on every deactivation, including destruction, so each toggle adds again.
		ScoreInit.score += ScoreAmount;
	}
}
