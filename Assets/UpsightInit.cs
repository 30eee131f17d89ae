/*
 * Starts the Upsight SDK with the Android token and secret when the scene starts, reports an app
 * open, and requests content for the adID placement.
 */
using UnityEngine;

public class UpsightInit : MonoBehaviour {
	public string androidAppToken = string.Empty;
	public string androidAppSecret = string.Empty;
	public string iosAppToken = string.Empty;
	public string iosAppSecret = string.Empty;

	public string adID = "game_callad";
	// Use this for initialization
	void Start () {
		Upsight.init(androidAppToken,androidAppSecret,null);

		Upsight.requestAppOpen();
    Upsight.init(androidAppToken, androidAppSecret, null);
    Upsight.requestAppOpen();
    Upsight.sendContentRequest(adID, true, true, null);
    print ("request ad"+adID);
  }

  void OnApplicationPause(bool pauseStatus){
    // Unity passes false when the app resumes, so each return to the foreground reports another
    // app open.
    if (!pauseStatus) {
      Upsight.requestAppOpen ();
    }
  }
}
