using UnityEngine;

public class DisableBannerAd : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        // Hides the banner whenever a scene containing this object starts.
        AdmobAd.Instance().HideBannerAd();
	}
}
