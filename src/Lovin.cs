using UnityEngine;

public class Lovin : MonoBehaviour
{

	// Use this for initialization

	void Awake()
	{
		AppLovin.InitializeSdk ();
		AppLovin.SetUnityAdListener ("AppLovin");
	}

	void Start()
	{
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.InitializeSdk ();
		AppLovin.PreloadInterstitial ();
	}

	public void onAppLovinEventReceived(string ev)
	{
		print("AppLovin Event Recieved : " + ev);

		// The first three events match with Contains; the failure event must match exactly.
		if (ev.Contains("DISPLAYEDINTER"))
		{
			// An ad was shown.
		}
		else if (ev.Contains("HIDDENINTER"))
		{
			print("CB Pangay Close");
			// Queues the next interstitial as soon as one closes, so one is ready for the next
			// show.
			AppLovin.PreloadInterstitial ();
		}
		else if (ev.Contains("LOADEDINTER"))
		{
			print ("AppLovin is loaded");
			// An ad was successfully loaded.
		}
		else if (ev.Equals("LOADINTERFAILED"))
		{
			// An ad failed to load.
		}
	}

}
