// Stand-ins for the ad SDKs that the scripts call: Chartboost, AppLovin and AdMob's demo script.
// Not rebuilt: no ad is fetched or shown; caches, shows and calls are only recorded.
using System.Collections.Generic;

namespace ChartboostSDK
{
	public enum CBLocation
	{
		Static,
		GameLoopEnd
	}

	public static class Chartboost
	{
		internal static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static int shows { get; private set; }
		public static bool hasInterstitial(CBLocation location) => cached.Contains(location);
		public static void cacheInterstitial(CBLocation location) => cached.Add(location);

		/// <summary>An interstitial cached at the location is shown once.</summary>
		public static void showInterstitial(CBLocation location)
		{
			if (cached.Remove(location)) shows++;
		}
	}
}

public static class AppLovin
{
	public static string sdkKey { get; private set; }
	public static string listener { get; private set; }
	public static int initializations { get; private set; }
	public static int preloads { get; private set; }

	public static void SetSdkKey(string key) => sdkKey = key;
	public static void InitializeSdk() => initializations++;
	public static void SetUnityAdListener(string gameObjectName) => listener = gameObjectName;
	public static void PreloadInterstitial() => preloads++;
}

public class GoogleMobileAdsDemoScript : UnityEngine.MonoBehaviour
{
	public static int shows { get; private set; }

	public void ShowInterstitial() => shows++;
}
