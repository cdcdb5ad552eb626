using UnityEngine;
using System.Collections;

/// <summary>
/// The state the scripts share across objects and scenes.
/// </summary>
public static class AppController
{
	// A dialog shows; dice and wheel ignore taps.
	public static bool _isDialogue;
	public static bool IsGameOver;
	public static bool isGameOverAi;
	public static bool IsTurnOfAi;

	// A move runs: the human's or player 2's dice walk, the computer's or player 1's.
	public static bool isdiceSelected;
	public static bool isAiDice;
	public static bool isDiceforP1;
	public static bool isDiceforP2;

	// A climb or slide runs, and the path it follows.
	public static bool isLAdder1;
	public static bool isladder2;
	public static bool snakePos;
	public static bool snakePosAi;
	public static bool AfterLadderMoveP1;
	public static bool AfterLadderMoveP2;
	public static int AfterLadder;
	public static int AfterSnake;
	public static ArrayList currentLadder;
	public static ArrayList currentSnake;

	// The lucky wheel: squares rolled since it last opened, and whether it was taken.
	public static int circleCounter;
	public static bool hasCLickedCircle;

	public static Sprite RandomMoveSpr;
	public static string player1Name;
	public static string player2Name;
	public static bool chartBoostMainMenu;

	// Nothing in the scripts turns these on, so they start on.
	public static bool isMusic = true;
	public static bool isSound = true;
}
