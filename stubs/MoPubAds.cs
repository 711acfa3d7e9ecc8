// Stand-in for the MoPub ads wrapper (not MoPub): there is no ad network here; each call prints one line.
using System;

public enum MoPubAdPosition { TopCenter }

public static class MoPubAds {
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnStartId = "interstitialOnStart";
	public static string _interstitialOnGpEndId = "interstitialOnGpEnd";

	public static void initBanner (string adUnitId, MoPubAdPosition position) { Ad ("initBanner " + adUnitId + " " + position); }

	public static void showBanner () { Ad ("showBanner"); }

	public static void hideBanner () { Ad ("hideBanner"); }

	public static void loadAd (string adUnitId) { Ad ("loadAd " + adUnitId); }

	public static void showAd (string adUnitId) { Ad ("showAd " + adUnitId); }

	public static void showLogs (bool enable) { Ad ("showLogs " + enable); }

	static void Ad (string call) { Console.WriteLine ("ad: " + call); }
}
