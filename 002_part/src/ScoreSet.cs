using UnityEngine;

public class ScoreSet : MonoBehaviour {

	public int SetScore = 1;
	

	void Start () {
		// Start order across objects is not fixed; the last assignment wins.
		ScoreInit.score = SetScore;
	}
}
