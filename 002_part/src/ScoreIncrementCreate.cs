using UnityEngine;

public class ScoreIncrementCreate : MonoBehaviour {

	public int ScoreAmount = 1;

	void Start () {
		// Adds once at start; if ScoreInit starts later, this is overwritten.
		ScoreInit.score += ScoreAmount;
	}
}
