// Stand-in for the ads plug-in (not its code): no network; it keeps and prints what is showing.
using System.Collections.Generic;
using UnityEngine;

public class AdsManager
{
	static AdsManager shared;

	public bool showBannerAtTop;
	public string admobBannerID, admobIntertitialID, LeadboltApiKey, HeyzapPublisherID;
	public bool testMode = true, logger = true, initialized;

	// What is on screen now: "banner" and the interstitials' names.
	public readonly HashSet<string> showing = new HashSet<string>();

	public static AdsManager SharedObject()
	{
		if (shared == null)
			shared = new AdsManager();
		return shared;
	}

	public void DisableTestMode() { testMode = false; }
	public void DisableLogger() { logger = false; }
	public void Initialize() { initialized = true; }

	public void ShowBanner() { Show("banner"); }
	public void HideBanner() { Hide("banner"); }
	public void ShowAdmobInterstitial() { Show("admob interstitial"); }
	public void ShowHeyzapInterstitial() { Show("heyzap interstitial"); }
	public void HideHeyzapInterstitial() { Hide("heyzap interstitial"); }
	public void ShowLeadboltInterstitial() { Show("leadbolt interstitial"); }
	public void HideLeadboltInterstitial() { Hide("leadbolt interstitial"); }

	void Show(string ad)
	{
		if (showing.Add(ad))
			Engine.Print("ad shown: " + ad);
	}

	void Hide(string ad)
	{
		if (showing.Remove(ad))
			Engine.Print("ad hidden: " + ad);
	}
}
