// Stand-in for the MoPub ad service, which is not rebuilt: the ad unit ids the game uses, and
// showing printed. An interstitial shows only once it was loaded, and then once.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public const string _bannerAdUnitId = "banner";
	public const string _interstitialOnStartId = "interstitial-start";
	public const string _interstitialOnSelectionId = "interstitial-selection";
	public const string _interstitialOnPause = "interstitial-pause";
	public const string _interstitialOnPauseReturn = "interstitial-pause-return";
	public const string _interstitialOnGpEndId = "interstitial-gameplay-end";
	public const string _interstitialOnExit = "interstitial-exit";
	static readonly HashSet<string> loaded = new HashSet<string>();

	public static void loadAd(string adUnitId) { loaded.Add(adUnitId); }

	public static void showAd(string adUnitId)
	{
		if (loaded.Remove(adUnitId))
			Debug.Log("Ad shown: " + adUnitId);
	}

	public static void initBanner(string adUnitId, MoPubAdPosition position) { Debug.Log("Banner " + adUnitId + " at " + position); }
	public static void showBanner() { Debug.Log("Banner shown"); }
	public static void hideBanner() { Debug.Log("Banner hidden"); }
}
