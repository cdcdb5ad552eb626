/*
 * On Awake, stores Unity's Android player class and its current activity in static fields for use
 * through the Java bridge.
 */
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    public static AndroidJavaClass GAClass;

    public static AndroidJavaObject GAActivity;

    private void Awake()
    {
        GoogleAnalytics.GAClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        GoogleAnalytics.GAActivity = GoogleAnalytics.GAClass.GetStatic<AndroidJavaObject>("currentActivity");
    }

    private void Update()
    {
    }
}
