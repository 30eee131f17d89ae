using UnityEngine;

public class ScoreInit : MonoBehaviour {

	/// <summary>
	/// Static: one score shared by all scripts, kept across scene loads.
	/// </summary>
	public static int score = 0;
	public int SetScore;
	void Start () {
		score = SetScore;
	}
}
