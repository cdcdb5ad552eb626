/*
 * On click, may show an interstitial ad, resets the shared game-state flags and loads the scene at
 * build index level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class Replay : MonoBehaviour {

	public int level;
	public bool isLevelSelect;
	public bool isMainMenu;
	public bool isRetryANim;
	public GameObject handAnim;
	void Start()
	{
		// A level-select screen starts both scores at zero.
		if (isLevelSelect) 
		{
			Player1.ScoreP1 = 0;
			Player2.ScoreP2 = 0;
		}
	}

	void Update()
	{
		
		if (Utility.isClicked_2D (GetComponent<Collider2D> ())) 
		{
			if (isRetryANim)
			{
				handAnim.SetActive (false);
			}
			if (isMainMenu) 
			{
				// Ads run only while RemoveAds is 0, also GetInt's result for an unset key.
				if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
					if (Chartboost.hasInterstitial (CBLocation.Static)) {
						Chartboost.showInterstitial (CBLocation.Static);

					} else {
						// With no Chartboost ad ready, AdMob's is shown and Chartboost caches one.
						GameObject.Find ("AdMob").GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();

						Debug.Log ("Custom CB Pangay admob int static");
						Chartboost.cacheInterstitial (CBLocation.Static);
					}

				}

				AppController.chartBoostMainMenu = true;
			}
			AppController.isGameOverAi = false;
			AppController.IsGameOver = false;
			AppController.isAiDice = false;
			AppController.isDiceforP1 = false;
			AppController.isDiceforP2 = false;
			Debug.Log("gameSceneCHanging");


			SceneManager.LoadScene(level);
		}


	}
}
