/*
 * Plays scene 1 from a fresh start each time, setting token squares directly and fixing rolls with
 * Play.Dice, whose faces are used in order: the human's roll, the computer's, and a star's bonus
 * right after the roll that reached it. Play.Until runs frames until its condition holds and
 * asserts that it did; Play.DiceBack marks a finished round.
 */
using ChartboostSDK;
using UnityEngine;
using Xunit;

/// <summary>The game against the computer (scene 1).</summary>
public class GameTests
{
	[Fact]
	public void ATapRollsTheHumanWalksThenTheComputerRollsWalksAndGivesTheDiceBack()
	{
		Play.Start(1);
		Play.Dice(4, 4);
		Play.Tap("dice");
		Assert.False(Play.Get("dice").GetComponent<Collider2D>().enabled);
		Play.Until(() => PlayerAi.itemindexAi == 4 && Play.DiceBack);

		Assert.Equal(4, PlayerMovement.itemIndex);
		Assert.Equal(4, Play.Square("MainPlayer"));
		Assert.Equal(4, Play.Square("playerAI"));
		// Two tokens on one square are moved apart.
		float apart = Play.Get("MainPlayer").transform.position.y - Play.Get("playerAI").transform.position.y;
		Assert.Equal(0.6f, apart, 3);
	}

	[Fact]
	public void ALadderClimbsAndASnakeSlidesWithTheirSounds()
	{
		Play.Start(1);
		// The human rolls 3 from 0 onto the ladder to 22; the computer rolls 3 from 14 to 17 and
		// slides to 4.
		PlayerAi.itemindexAi = 14;
		Play.Dice(3, 3);
		Play.Tap("dice");
		Play.Until(() => AppController.isLAdder1);
		Engine.Frame();
		AudioSource human = Play.Get("MainPlayer").GetComponent<AudioSource>();
		Assert.True(human.isPlaying);
		Assert.Equal("stair", human.clip.name);
		Play.Until(() => !AppController.isLAdder1);
		Assert.Equal(22, PlayerMovement.itemIndex);
		Assert.Equal(22, Play.Square("MainPlayer"));
		Assert.False(human.isPlaying);

		Play.Until(() => AppController.snakePosAi);
		Engine.Frame();
		Assert.Equal("snake", Play.Get("playerAI").GetComponent<AudioSource>().clip.name);
		Play.Until(() => Play.DiceBack);
		Assert.Equal(4, PlayerAi.itemindexAi);
		Assert.Equal(4, Play.Square("playerAI"));
	}

	[Fact]
	public void AStarShowsItsBoosterThenTheTokenWalksTheBonus()
	{
		Play.Start(1);
		PlayerMovement.itemIndex = 5;
		// From 5 a roll of 4 lands on the star at 9, whose bonus face 2 sets the index to 11 while
		// the token still shows 9.
		Play.Dice(4, 2);
		Play.Tap("dice");
		Play.Until(() => GameObject.Find("booster2(Clone)") != null);
		GameObject booster = GameObject.Find("booster2(Clone)");
		Assert.Equal(9, Play.Square("MainPlayer"));
		Assert.Equal(11, PlayerMovement.itemIndex);
		Play.Frames(60);
		Assert.True(booster.transform.eulerAngles.y > 0);
		Assert.True(booster.GetComponent<ParticleSystem>().IsAlive(true));
		Play.Until(() => booster == null);
		Play.Until(() => Play.DiceBack);
		Assert.Equal(11, Play.Square("MainPlayer"));

		// A bonus that ends on a ladder's foot walks there before the climb, on both sides.
		Play.Start(1);
		PlayerMovement.itemIndex = PlayerAi.itemindexAi = 16;
		// From 16 each side rolls 4 to the star at 20 and a bonus of 1 to 21, a ladder foot that
		// climbs to 42.
		Play.Dice(4, 1, 4, 1);
		Play.Tap("dice");
		Play.Until(() => AppController.isLAdder1);
		Assert.Equal(21, Play.Square("MainPlayer"));
		Play.Until(() => AppController.isladder2);
		Assert.Equal(21, Play.Square("playerAI"));
		Play.Until(() => Play.DiceBack);
		Assert.Equal(42, Play.Square("playerAI"));
	}

	[Fact]
	public void ReachingSquare100ShowsTheWinOrLoseDialogWithItsSoundAndAnInterstitial()
	{
		int adMob = GoogleMobileAdsDemoScript.shows;
		Play.Start(1);
		PlayerMovement.itemIndex = 97;
		// 97 + 3 = 100 wins for the human; below, the human rolls 1 and the computer's 97 + 3
		// loses the game.
		Play.Dice(3);
		Play.Tap("dice");
		Play.Until(() => Play.Get("winDialogue").activeSelf);
		Assert.True(Play.Get("winDialogue").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(adMob + 1, GoogleMobileAdsDemoScript.shows);
		Assert.True(Chartboost.hasInterstitial(CBLocation.GameLoopEnd));
		Assert.False(Play.Get("loseDialogue").activeSelf);

		Play.Start(1);
		PlayerAi.itemindexAi = 97;
		Play.Dice(1, 3);
		Play.Tap("dice");
		Play.Until(() => Play.Get("loseDialogue").activeSelf);
		Assert.True(Play.Get("loseDialogue").GetComponent<AudioSource>().isPlaying);
		Assert.False(Play.Get("winDialogue").activeSelf);
	}

	/// <summary>Opens the wheel, stops it on a slot and claims the prize.</summary>
	static void SpinTo(int slot)
	{
		// The wheel button's Animator switching on marks the wheel as ready to spin.
		Play.Until(() => Play.Get("wheelButton").GetComponent<Animator>().enabled);
		Play.Tap("wheelButton");
		Assert.True(Play.Get("stop").activeInHierarchy);
		// Moving the pointer onto a slot's position decides where the wheel stops.
		Play.Get("pointer").transform.position = Play.Get("slot" + slot).transform.position;
		Play.Tap("stop");
	}

	[Fact]
	public void TenSquaresOpenTheWheelWhosePrizeTheTokenWalksBeforeTheComputersCircleRoll()
	{
		Play.Start(1);
		// Human 4, computer 2, then the human's 6 reaches square 10 and opens the wheel; the
		// computer's later faces 3 and 1 sum to the 4 that take it from 2 to 6.
		Play.Dice(4, 2, 6, 3, 1);
		Play.Tap("dice");
		Play.Until(() => PlayerAi.itemindexAi == 2 && Play.DiceBack);
		Assert.False(Play.Get("wheelButton").GetComponent<Animator>().enabled);
		Play.Tap("dice");

		SpinTo(2);
		Assert.Equal("prize2", Play.Get("center").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(12, PlayerMovement.itemIndex);
		Assert.True(Play.Get("claim").activeInHierarchy);
		Play.Tap("claim");
		Assert.False(Play.Get("circle").activeSelf);
		Play.Until(() => PlayerAi.itemindexAi == 6 && Play.DiceBack);
		Assert.Equal(12, Play.Square("MainPlayer"));
		Assert.False(AppController.hasCLickedCircle);
	}

	[Fact]
	public void TheWheelsPrizeThatEndsOn100IsKeptAndOneThatPassesItIsDropped()
	{
		// From 97 a prize of 3 ends on 100 and is kept; a prize of 4 would pass 100, so the index
		// stays 97.
		foreach ((int slot, int square) in new[] { (3, 100), (4, 97) })
		{
			Play.Start(1);
			PlayerMovement.itemIndex = 97;
			AppController.circleCounter = 10;
			SpinTo(slot);
			Assert.Equal(square, PlayerMovement.itemIndex);
		}
	}

	[Fact]
	public void ARollPastSquare100IsLostAndTheTurnPassesOnBothSides()
	{
		Play.Start(1);
		PlayerMovement.itemIndex = 98;
		PlayerAi.itemindexAi = 98;
		// 98 + 3 passes 100 on each side, so both rolls are lost.
		Play.Dice(3, 3);
		Play.Tap("dice");
		Play.Until(() => Play.DiceBack);
		Assert.Equal(98, PlayerMovement.itemIndex);
		Assert.Equal(98, PlayerAi.itemindexAi);
		Assert.False(AppController.isdiceSelected || AppController.isAiDice);
	}

	[Fact]
	public void TheHumansSnakesAt93And84SlideAndTheComputerRollsOnce()
	{
		Play.Start(1);
		PlayerMovement.itemIndex = 92;
		// 92 + 1 lands on the snake at 93, which drops to 65.
		Play.Dice(1, 2);
		Play.Tap("dice");
		Play.Until(() => Play.DiceBack);
		Assert.Equal(65, PlayerMovement.itemIndex);
		Assert.Equal(65, Play.Square("MainPlayer"));

		Play.Start(1);
		PlayerMovement.itemIndex = 83;
		// 83 + 1 hits the snake at 84, down to 56; the computer rolls 2, and the spare face 3
		// would show if it rolled again within the 600 extra frames.
		Play.Dice(1, 2, 3);
		Play.Tap("dice");
		Play.Until(() => Play.DiceBack);
		Play.Frames(600);
		Assert.Equal(56, PlayerMovement.itemIndex);
		Assert.Equal(2, PlayerAi.itemindexAi);
	}

	[Fact]
	public void TheRateUsDialogShowsOnSquare50AndOnceForTheComputerPast50UnlessRated()
	{
		Play.Start(1);
		PlayerMovement.itemIndex = 45;
		PlayerAi.itemindexAi = 55;
		// Human 45 + 5 reaches 50 and the computer's 55 + 1 passes 50, each opening rate-us; the
		// next round, 2 and 1, must not reopen it.
		Play.Dice(5, 1, 2, 1);
		Play.Tap("dice");
		Play.Until(() => Play.Get("rateUs").activeSelf);
		Assert.Equal(50, PlayerMovement.itemIndex);
		Play.Tap("rateUsClose");
		Play.Until(() => Play.Get("rateUs").activeSelf);
		Assert.Equal(56, PlayerAi.itemindexAi);
		Play.Tap("rateUsClose");
		Play.Until(() => Play.DiceBack);
		Play.Tap("dice");
		Play.Until(() => PlayerAi.itemindexAi == 57 && Play.DiceBack);
		Assert.False(Play.Get("rateUs").activeSelf);

		// With RateUs saved before the scene is built, the same roll onto 50 shows nothing.
		Play.Start(1, () => PlayerPrefs.SetInt("RateUs", 1));
		PlayerMovement.itemIndex = 45;
		Play.Dice(5, 1);
		Play.Tap("dice");
		Play.Until(() => PlayerAi.itemindexAi == 1 && Play.DiceBack);
		Assert.False(Play.Get("rateUs").activeSelf);
	}
}
