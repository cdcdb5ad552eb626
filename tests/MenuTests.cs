/*
 * Checks menu and pause taps, saved preferences and the sound switches by starting scene 0 or 1
 * through Play and reading the resulting scenes, AppController fields and the ad classes' static
 * counters, which are compared with their values at each test's start. Play.Start's optional
 * action runs after the resets but before the scene is built, so preferences and switches set
 * there are in place when it loads.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu, moving between scenes, sound, ads and the link.</summary>
public class MenuTests
{
	[Fact]
	public void TypedNamesReachTheGameAnEmptyOneShowsTheWarningAndTheSavedNameShows()
	{
		Play.Start(0, () => PlayerPrefs.SetString("PlayerName", "Zoe"));
		Assert.False(Play.Get("EnterName").activeSelf);
		Assert.Equal("Zoe", Play.Get("playerName").GetComponent<Text>().text);
		// A saved name keeps the name entry closed, so it is opened by hand before typing.
		Play.Get("EnterName").SetActive(true);
		Play.Get("player1Name").GetComponent<Text>().text = "Ann";
		Play.Get("player2Name").GetComponent<Text>().text = "Ben";
		Engine.Frame();
		Assert.Equal("Ann", AppController.player1Name);
		Assert.Equal("Ben", AppController.player2Name);
		SpriteRenderer warning = Play.Get("nameWarning").GetComponent<SpriteRenderer>();
		Assert.False(warning.enabled);
		Play.Get("player2Name").GetComponent<Text>().text = "";
		Engine.Frame();
		Assert.True(warning.enabled);
	}

	[Fact]
	public void HomeAsksForAnInterstitialAndLoadsTheMenuWhichZeroesScoresAndRetryHidesTheHand()
	{
		int adMob = GoogleMobileAdsDemoScript.shows;
		Play.Start(1);
		AppController.isDiceforP1 = AppController.isDiceforP2 = true;
		Player1.ScoreP1 = 2;
		Player2.ScoreP2 = 3;
		Play.Tap("pause");
		Play.Tap("home");
		// Play.Tap ends with a frame, and a load asked for during one happens at its end, so scene
		// 0 is already loaded here.
		Assert.Equal(0, SceneManager.loadedScene);
		Assert.Equal(adMob + 1, GoogleMobileAdsDemoScript.shows);
		Assert.True(Chartboost.hasInterstitial(CBLocation.Static));
		Assert.True(AppController.chartBoostMainMenu);
		Assert.False(AppController.isDiceforP1 || AppController.isDiceforP2);
		// Scores are only checked after the menu's first frame.
		Engine.Frame();
		Assert.Equal(0, Player1.ScoreP1 + Player2.ScoreP2);

		Play.Tap("playVsComputer");
		Play.Tap("pause");
		GameObject hand = Play.Get("hand");
		Play.Tap("retry");
		Assert.False(hand.activeSelf);
		// hand belonged to the scene that retry reloads, so it is destroyed and compares equal to
		// null.
		Assert.True(hand == null);
		Assert.Equal(1, SceneManager.loadedScene);
	}

	[Fact]
	public void HomeShowsChartboostOnceCachedAndNoAdShowsWhenAdsAreRemoved()
	{
		Play.Start(1);
		// With a Static interstitial already cached, home shows Chartboost instead of AdMob and
		// uses the cached one up.
		Chartboost.cacheInterstitial(CBLocation.Static);
		int chartboost = Chartboost.shows, adMob = GoogleMobileAdsDemoScript.shows;
		Play.Tap("pause");
		Play.Tap("home");
		Assert.Equal(chartboost + 1, Chartboost.shows);
		Assert.Equal(adMob, GoogleMobileAdsDemoScript.shows);
		Assert.False(Chartboost.hasInterstitial(CBLocation.Static));

		Play.Start(1, () => PlayerPrefs.SetInt("RemoveAds", 1));
		Play.Tap("pause");
		Play.Tap("home");
		// Outside a frame LoadScene builds scene 1 at once; the frame after starts it.
		SceneManager.LoadScene(1);
		Engine.Frame();
		PlayerMovement.itemIndex = 97;
		Play.Dice(3);
		Play.Tap("dice");
		Play.Until(() => Play.Get("winDialogue").activeSelf);
		Assert.Equal(adMob, GoogleMobileAdsDemoScript.shows);
		Assert.Equal(chartboost + 1, Chartboost.shows);
		Assert.False(Chartboost.hasInterstitial(CBLocation.Static) || Chartboost.hasInterstitial(CBLocation.GameLoopEnd));
	}

	[Fact]
	public void TheMenuMusicGivesWayToTheGamesWhichNeverStartsTwiceAndTheDiceSounds()
	{
		Play.Start(0);
		GameObject menuMusic = GameObject.Find("GamePlayM");
		Assert.True(menuMusic.GetComponent<AudioSource>().isPlaying && menuMusic.GetComponent<AudioSource>().loop);
		Play.Tap("playVsComputer");
		Engine.Frame();
		Assert.True(menuMusic == null);
		AudioSource gameMusic = GameObject.Find("GameMusic").GetComponent<AudioSource>();
		Assert.True(gameMusic.isPlaying);
		Play.Tap("dice");
		Engine.Frame();
		Assert.True(Play.Get("dice").GetComponent<AudioSource>().isPlaying);

		// Both scene loads happen outside a frame, at once; the second menu and game get no new
		// AudioSource, while the first GameMusic outlives the loads and keeps playing.
		SceneManager.LoadScene(0);
		Assert.Null(Play.Get("GamePlayM").GetComponent<AudioSource>());
		SceneManager.LoadScene(1);
		Engine.Frame();
		Assert.Null(Play.Get("GameMusic").GetComponent<AudioSource>());
		Assert.True(gameMusic.isPlaying);
	}

	[Fact]
	public void NothingPlaysWhileMusicOrSoundIsOff()
	{
		// isSound off leaves the menu music without an AudioSource; isMusic off keeps the ladder,
		// win and dice sounds silent.
		Play.Start(0, () => AppController.isSound = false);
		Assert.Null(GameObject.Find("GamePlayM").GetComponent<AudioSource>());

		Play.Start(1, () => AppController.isMusic = false);
		// Human 3 climbs the ladder, computer 1; the last face 3 then takes the human from 97 to
		// 100.
		Play.Dice(3, 1, 3);
		Play.Tap("dice");
		Play.Until(() => AppController.isLAdder1);
		Play.Frames(5);
		Assert.False(Play.Get("MainPlayer").GetComponent<AudioSource>().isPlaying);
		Play.Until(() => Play.DiceBack);
		PlayerMovement.itemIndex = 97;
		Play.Tap("dice");
		Play.Until(() => Play.Get("winDialogue").activeSelf);
		Assert.False(Play.Get("winDialogue").GetComponent<AudioSource>().isPlaying);
		Assert.False(Play.Get("dice").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void AppLovinStartsWithItsListenerAndKeyAndPreloadsAgainWhenAnInterstitialCloses()
	{
		int initializations = AppLovin.initializations, preloads = AppLovin.preloads;
		Play.Start(0);
		// Starting scene 0 is expected to initialize AppLovin twice and preload once; only a
		// hidden interstitial preloads again.
		Assert.Equal(initializations + 2, AppLovin.initializations);
		Assert.Equal("AppLovin", AppLovin.listener);
		Assert.Equal("YOUR_APPLOVIN_SDK_KEY", AppLovin.sdkKey);
		Assert.Equal(preloads + 1, AppLovin.preloads);
		GameObject.Find(AppLovin.listener).SendMessage("onAppLovinEventReceived", "LOADEDINTER");
		Assert.Equal(preloads + 1, AppLovin.preloads);
		GameObject.Find(AppLovin.listener).SendMessage("onAppLovinEventReceived", "HIDDENINTER");
		Assert.Equal(preloads + 2, AppLovin.preloads);
	}

	[Fact]
	public void TheLinkOpensThePageAndTheAndroidActivityIsKept()
	{
		Play.Start(0);
		Assert.Equal("com.unity3d.player.UnityPlayer.currentActivity", GoogleAnalytics.GAActivity.name);
		Play.Tap("facebook");
		Assert.Equal("https://www.facebook.com/sampledevpage", Application.openedURL);
	}
}
