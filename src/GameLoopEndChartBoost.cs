using UnityEngine;

public class GameLoopEndChartBoost : MonoBehaviour
{
    private void Start()
    {
    }

    private void OnEnable()
    {
        // OnEnable runs on each activation, so every enable attempts an ad.
        this.Fun();
    }

    private void Fun()
    {
        // GetInt returns 0 for a missing key, so ads show until RemoveAds is set non-zero.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            if (ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.GameLoopEnd))
            {
                ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
            }
            else
            {
                // Needs an object named "AdMob". Chartboost is asked to cache an ad for the next
                // game end.
                GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                Debug.Log("CB Pangay admob int GLE");
                ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.GameLoopEnd);
            }
        }
    }

    private void Update()
    {
    }
}
