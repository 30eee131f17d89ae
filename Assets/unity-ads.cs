using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;

// === ad call script ====================================================

public class unity_ads_call_ad: MonoBehaviour {

	IEnumerator Start () {
        // Waits for Initialize and a loaded ad; Unity does not order Start calls across objects.
        while (!Advertisement.isReady())
            yield return null;
        Advertisement.Show(); // display ad
	}

}

// === unity ads init script =============================================

public class unity_ads_init : MonoBehaviour {

	void Start () {
        // false turns test mode off.
        Advertisement.Initialize("YOUR_GAME_ID", false);
	}

}
