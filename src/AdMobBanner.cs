using UnityEngine;

/// <summary>
/// Shows a bottom-centred smart banner once, when this object starts.
/// </summary>
public class AdMobBanner : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AdMobAndroid.createBanner( "YOUR_ADMOB_BANNER_ID", AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter );
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
