using UnityEngine;

public class TimeIncrementTimer : MonoBehaviour {
	
	public float timer;
	public int LimitLow;
	public int IncrementAmount = 1;
	public int LimitHigh = 60;

	void Start () {
		InvokeRepeating ("Increment", timer, timer);
	}
	void Increment () {
		// Bounds are exclusive: with LimitLow 0, a count of 0 never moves.
		if (TimeInit.timing > LimitLow && TimeInit.timing < LimitHigh) {
			TimeInit.timing += IncrementAmount;
				}
	}
}
