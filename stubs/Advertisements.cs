// Stand-in for the ad services that src/ calls: Unity Ads (UnityEngine.Advertisements), the LeadBolt
// wrapper and the app's ad network ids. No ad can be fetched here, so no ad is ever ready; each
// call prints what it would show.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Initialize (string appId) {
			Debug.Log("Ads: Initialize " + appId);
		}

		public static bool isReady () {
			return false;
		}

		public static void Show () {
			Debug.Log("Ads: Show a video ad");
		}
	}
}

public static class LeadBoltWrapper
{
	public static void LoadAlert () {
		Debug.Log("Ads: LeadBolt alert");
	}

	public static void LoadInterstitial () {
		Debug.Log("Ads: LeadBolt interstitial");
	}
}

public static class AdNetworkID_Android
{
	public const string PACKAGE_NAME = "com.example.taxidriver";
}
