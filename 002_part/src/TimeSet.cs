using UnityEngine;

public class TimeSet : MonoBehaviour {

	public int SetTiming = 1;
	
	void Start () {
		// Start order is not fixed, so TimeInit may overwrite this.
		TimeInit.timing = SetTiming;
	}
}
