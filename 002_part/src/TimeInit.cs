using UnityEngine;

public class TimeInit : MonoBehaviour {
	/// <summary>
	/// Static: shared with TimeSet and TimeIncrementTimer, kept across scene loads.
	/// </summary>
	public static int timing = 0;
	public int SetTiming;
	
	void Start () {
		timing = SetTiming;
	}
}
