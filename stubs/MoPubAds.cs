// Stand-in for the MoPub ad service's wrapper, which can't be had here: it shows no ad and only
// prints one line for each call, so a reader can see where the scripts ask for ads.
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner";
	public static string _interstitialOnGpEndId = "interstitial-gameplay-end";
	public static string _interstitialOnExit = "interstitial-exit";
	public static string _interstitialOnSelectionId = "interstitial-selection";

	public static void initBanner(string adUnitId, MoPubAdPosition position) { Debug.Log("MoPubAds.initBanner " + adUnitId + " " + position); }
	public static void showBanner() { Debug.Log("MoPubAds.showBanner"); }
	public static void hideBanner() { Debug.Log("MoPubAds.hideBanner"); }
	public static void loadAd(string adUnitId) { Debug.Log("MoPubAds.loadAd " + adUnitId); }
	public static void showAd(string adUnitId) { Debug.Log("MoPubAds.showAd " + adUnitId); }
}
