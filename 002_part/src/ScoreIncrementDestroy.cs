using UnityEngine;

public class ScoreIncrementDestroy : MonoBehaviour {

	public int ScoreAmount = 1;

	
	void OnDestroy () {
		// Also runs when the scene unloads, not only on Destroy.
		ScoreInit.score += ScoreAmount;
	}
}
