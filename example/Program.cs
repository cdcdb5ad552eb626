// The host's part: loads scene 0 as the Unity player does, then plays a whole game by tapping what a
// player would tap, printing each token's square after each move, ladder, snake and star, and who
// won. Arguments: `two` for the game for two; a number seeds the dice.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

bool two = args.Contains("two");
int seed = args.Select(a => int.TryParse(a, out int n) ? n : (int?)null).FirstOrDefault(n => n != null) ?? Environment.TickCount;
UnityEngine.Random.InitState(seed);
Console.WriteLine($"seed {seed}");
Scenes.Register();
SceneManager.LoadScene(0);
Engine.Frame();
if (two)
{
	Scenes.Get("EnterName").SetActive(true);
	Scenes.Get("player1Name").GetComponent<Text>().text = "Ann";
	Scenes.Get("player2Name").GetComponent<Text>().text = "Ben";
	Engine.Frame();
	Scenes.Tap("playForTwo");
}
else Scenes.Tap("playVsComputer");
Scenes.RunUntil(() => SceneManager.loadedScene != 0);
Engine.Frame();

string first = two ? AppController.player1Name : "You", second = two ? AppController.player2Name : "The computer";
Mover[] movers = two
	? new[]
	{
		new Mover(first, "playerAI", () => Player1.itemindexAi, () => AppController.isDiceforP2, () => AppController.isladder2, () => AppController.snakePosAi),
		new Mover(second, "MainPlayer", () => Player2.itemIndex, () => AppController.isDiceforP1, () => AppController.isLAdder1, () => AppController.snakePos)
	}
	: new[]
	{
		new Mover(first, "MainPlayer", () => PlayerMovement.itemIndex, () => AppController.isdiceSelected, () => AppController.isLAdder1, () => AppController.snakePos),
		new Mover(second, "playerAI", () => PlayerAi.itemindexAi, () => AppController.isAiDice, () => AppController.isladder2, () => AppController.snakePosAi)
	};

string tapped = null;
int turning = 0;
for (int frame = 0; frame < 1000000; frame++)
{
	foreach (Mover m in movers) m.Check();
	if (Scenes.Get("winDialogue").activeSelf || Scenes.Get("loseDialogue").activeSelf)
	{
		bool firstWon = Scenes.Get(two ? "loseDialogue" : "winDialogue").activeSelf;
		Console.WriteLine($"{(firstWon ? first : second)} won" + (two
			? $" ({Scenes.Get("score1").GetComponent<Text>().text}, {Scenes.Get("score2").GetComponent<Text>().text})" : ""));
		return;
	}
	if (Scenes.Get("rateUs").activeSelf)
	{
		Console.WriteLine("The rate-us dialog shows; closed");
		Scenes.Tap("rateUsClose");
	}
	else if (two) TapFor2();
	else if (Scenes.Get("wheelButton").GetComponent<Animator>().enabled)
	{
		Console.WriteLine("You open the lucky wheel");
		Scenes.Tap("wheelButton");
		turning = UnityEngine.Random.Range(20, 120);
	}
	// A player lets the wheel turn for a while before stopping it.
	else if (Scenes.Get("stop").activeInHierarchy)
	{
		if (--turning < 0) Scenes.Tap("stop");
	}
	else if (Scenes.Get("claim").activeInHierarchy)
	{
		Console.WriteLine($"You win {Scenes.Get("center").GetComponent<SpriteRenderer>().sprite.name}");
		Scenes.Tap("claim");
	}
	// A player waits for the computer's turn, and with ten squares rolled takes the wheel first.
	else if (Scenes.Get("dice").GetComponent<Collider2D>().enabled && !AppController.IsTurnOfAi && AppController.circleCounter < 10)
		Scenes.Tap("dice");
	Engine.Frame();
}
Console.WriteLine("No one won");

// A player taps the dice once a turn, as its finger asks.
void TapFor2()
{
	if (Scenes.Get("tapToStart").activeSelf) Scenes.Tap("tapToStart");
	else if (!Scenes.Get("finger").activeSelf || (tapped != null && !Scenes.Get(tapped).activeSelf)) tapped = null;
	else if (tapped == null && !movers.Any(m => m.Busy))
	{
		tapped = Scenes.Get("diceP1").activeSelf ? "diceP1" : "diceP2";
		Scenes.Tap(tapped);
	}
}

/// <summary>Watches one token's walk, climb and slide, and prints where each ends.</summary>
class Mover
{
	readonly string who;
	readonly GameObject token;
	readonly Func<int> target;
	readonly Func<bool>[] states;
	readonly bool[] was = new bool[3];

	public Mover(string who, string token, Func<int> target, params Func<bool>[] states)
	{
		this.who = who;
		this.token = Scenes.Get(token);
		this.target = target;
		this.states = states;
	}

	bool star;

	/// <summary>Moving, or a star's walk still to come.</summary>
	public bool Busy => star || states.Any(s => s());

	public void Check()
	{
		for (int i = 0; i < states.Length; i++)
		{
			bool now = states[i]();
			if (was[i] && !now)
			{
				int square = Scenes.SquareOf(token);
				Console.WriteLine($"{who}: {(i == 0 ? "square" : i == 1 ? "a ladder up to square" : "a snake down to square")} {square}");
				if (i == 0 && (star = target() > square)) Console.WriteLine($"{who}: a star, {target() - square} squares more");
			}
			was[i] = now;
		}
	}
}
