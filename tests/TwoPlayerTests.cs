/*
 * Drives scene 2 by tapping to start and then alternating diceP1 and diceP2, each tap using the
 * next seeded face. Player 1's square is Player1.itemindexAi and moves the playerAI token; player
 * 2's is Player2.itemIndex and moves MainPlayer.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The game for two (scene 2).</summary>
public class TwoPlayerTests
{
	static bool Shown(string name) => Play.Get(name).activeSelf;

	/// <summary>
	/// Waits for the first dice to appear and checks that the start prompt is gone.
	/// </summary>
	static void Begin()
	{
		Play.Tap("tapToStart");
		Play.Until(() => Shown("diceP1"));
		Assert.False(Shown("tapToStart"));
	}

	[Fact]
	public void TheNamedPlayersTakeTurnsEachWithItsOwnDice()
	{
		Play.Start(0);
		Play.Get("EnterName").SetActive(true);
		Play.Get("player1Name").GetComponent<Text>().text = "Ann";
		Play.Tap("playForTwo");
		Engine.Frame();
		// Ann reaches player 1's label; the empty second name shows its marker.
		Assert.Equal("Ann", Play.Get("player1Label").GetComponent<Text>().text);
		Assert.False(Shown("player1NameMissing"));
		Assert.True(Shown("player2NameMissing"));

		Begin();
		Play.Dice(2, 4);
		Play.Tap("diceP1");
		// diceP2 showing with isDiceforP2 clear marks player 1's move as finished.
		Play.Until(() => Shown("diceP2") && !AppController.isDiceforP2);
		Assert.False(Shown("diceP1"));
		Assert.Equal(2, Play.Square("playerAI"));
		Play.Tap("diceP2");
		Play.Until(() => Shown("diceP1") && !AppController.isDiceforP1);
		Assert.Equal(4, Player2.itemIndex);
		Assert.Equal(4, Play.Square("MainPlayer"));
	}

	[Fact]
	public void TheWinnerOfEachSideScoresAndTheLabelsShowIt()
	{
		Play.Start(2);
		// Player 2 at 97 gets face 3 after player 1's 1, reaching 100 and scoring; below, player 1
		// reaches 100 from 97 with 3, showing loseDialogue and scoring.
		Player2.itemIndex = 97;
		Begin();
		Play.Dice(1, 3);
		Play.Tap("diceP1");
		Play.Until(() => Shown("diceP2"));
		Play.Tap("diceP2");
		Play.Until(() => Shown("winDialogue"));
		Engine.Frame();
		Assert.Equal("score :1", Play.Get("score2").GetComponent<Text>().text);
		Assert.Equal("score :0", Play.Get("score1").GetComponent<Text>().text);
		Assert.True(Shown("rateUs"));

		Play.Start(2);
		Player1.itemindexAi = 97;
		Begin();
		Play.Dice(3);
		Play.Tap("diceP1");
		Play.Until(() => Shown("loseDialogue"));
		Engine.Frame();
		Assert.Equal("score :1", Play.Get("score1").GetComponent<Text>().text);
		Assert.False(Shown("winDialogue"));
		Assert.True(Shown("rateUs"));
	}

	[Fact]
	public void Player1sClimbEndsOnTheTopAndItsNextRollWalksFromThere()
	{
		Play.Start(2);
		Begin();
		// Player 1 rolls 3 onto the ladder to 22, player 2 rolls 1, then player 1's 2 walks on
		// from 22 to 24.
		Play.Dice(3, 1, 2);
		Play.Tap("diceP1");
		Play.Until(() => AppController.AfterLadderMoveP2);
		Assert.Equal(22, Player1.itemindexAi);
		Play.Tap("diceP2");
		Play.Until(() => Shown("diceP1"));
		Play.Tap("diceP1");
		Play.Until(() => Shown("diceP2") && !AppController.isDiceforP2);
		Assert.Equal(24, Player1.itemindexAi);
		Assert.Equal(24, Play.Square("playerAI"));
	}

	[Fact]
	public void AStarsBonusOntoALadderWalksThereBeforeTheClimbOnBothSides()
	{
		Play.Start(2);
		Player1.itemindexAi = Player2.itemIndex = 16;
		Begin();
		// From 16 each side rolls 4 onto the star at 20, whose bonus 1 reaches the ladder at 21
		// and climbs to 42; player 1 goes first.
		Play.Dice(4, 1, 4, 1);
		Play.Tap("diceP1");
		Play.Until(() => AppController.isladder2);
		Assert.Equal(21, Play.Square("playerAI"));
		Play.Until(() => AppController.AfterLadderMoveP2 && Shown("diceP2"));
		Play.Tap("diceP2");
		Play.Until(() => AppController.isLAdder1);
		Assert.Equal(21, Play.Square("MainPlayer"));
		Play.Until(() => AppController.AfterLadderMoveP1 && Shown("diceP1"));
		Assert.Equal(42, Play.Square("MainPlayer"));
	}

	[Fact]
	public void ARollPastSquare100IsLostAndEachDicePassesTheTurn()
	{
		Play.Start(2);
		Player1.itemindexAi = 98;
		Player2.itemIndex = 98;
		Begin();
		// 98 + 3 passes 100 for both players, so neither moves.
		Play.Dice(3, 3);
		Play.Tap("diceP1");
		Play.Until(() => Shown("diceP2"));
		Play.Tap("diceP2");
		Play.Until(() => Shown("diceP1"));
		Assert.Equal(98, Player1.itemindexAi);
		Assert.Equal(98, Player2.itemIndex);
		Assert.False(AppController.isDiceforP1 || AppController.isDiceforP2);
	}
}
