// Stand-ins for the Unity Ads SDK and the AdMob plug-in: no ad network is reached; an ad shown and
// a banner moved are lines on standard output.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;
		public static void Initialize(string gameId) => initialized = true;
		public static bool IsReady() => initialized;
		public static void Show(string placementId) => Engine.Show("ad shown: Unity " + placementId);
	}
}

namespace admob
{
	public enum AdSize { Banner }

	public enum AdPosition { BOTTOM_LEFT, TOP_CENTER }

	public class Admob
	{
		static Admob instance;
		bool interstitialReady;
		AdPosition? banner;

		public static Admob Instance() => instance ??= new Admob();
		public void initAdmob(string bannerID, string fullID) { }
		public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName) =>
			Engine.Set(ref banner, position, "banner at " + position);
		public void loadInterstitial() => interstitialReady = true;
		public bool isInterstitialReady() => interstitialReady;

		public void showInterstitial()
		{
			interstitialReady = false;
			Engine.Show("ad shown: AdMob interstitial");
		}
	}
}
