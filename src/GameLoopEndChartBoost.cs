/*
 * Each time this object is enabled, shows a Chartboost game-loop-end interstitial unless RemoveAds
 * is set. If Chartboost has none ready, it shows AdMob's interstitial instead and requests a
 * Chartboost one for next time.
 */
using UnityEngine;
using ChartboostSDK;

public class GameLoopEndChartBoost : MonoBehaviour
{
    private void Start()
    {
    }

    private void OnEnable()
    {
        this.Fun();
    }

    private void Fun()
    {
        // GetInt returns 0 for a missing key, so ads show until RemoveAds is saved as non-zero.
        if (PlayerPrefs.GetInt("RemoveAds") == 0)
        {
            if (Chartboost.hasInterstitial(CBLocation.GameLoopEnd))
            {
                Chartboost.showInterstitial(CBLocation.GameLoopEnd);
            }
            else
            {
                GameObject.Find("AdMob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
                Debug.Log("CB Pangay admob int GLE");
                Chartboost.cacheInterstitial(CBLocation.GameLoopEnd);
            }
        }
    }

    private void Update()
    {
    }
}
