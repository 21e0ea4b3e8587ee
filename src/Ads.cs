using UnityEngine;

/// <summary>
/// Configures the ads manager and shows a banner plus an interstitial 1.5 seconds after this object
/// starts.
/// </summary>
public class Ads : MonoBehaviour {

	public static bool isAdsDisplayed = false;

	// Use this for initialization
	void Start () {	
		AdsManager manager = AdsManager.SharedObject();
		// disable testing mode
		manager.DisableTestMode();

		// disable manager logger for users
		manager.DisableLogger(); // comment this line to enable logging
		
		//>>> set admob
		// set banner to TOP
		manager.showBannerAtTop = true;
		
		// set your admob publisher ID
		manager.admobBannerID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		
		// set your admob interstitial publisher ID
		manager.admobIntertitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
        manager.LeadboltApiKey = "YOUR_LEADBOLT_API_KEY";
        manager.HeyzapPublisherID = "YOUR_HEYZAP_PUBLISHER_ID";
		//* the following Initialize() method is REQUIRED for this plugin to work properly. *//
		manager.Initialize();
		
		// ShowAd runs 1.5 seconds after Initialize(), not in the same frame.
		Invoke("ShowAd", 1.5f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void ShowAd() {
		// The flag is static, so ads show at most once per app run, even if this scene loads
		// again.
		if (!isAdsDisplayed)
		{
			AdsManager.SharedObject().ShowBanner();
			AdsManager.SharedObject().ShowAdmobInterstitial();
			isAdsDisplayed = true;
		}
	}
}
