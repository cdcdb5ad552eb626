// The host's part: the scene table that the Unity editor would hold. Each scene builds its objects,
// components, inspector values and clips' events; build index 0 is the menu, 1 the game against
// the computer, 2 the game for two.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects by hand and enters the builders in SceneManager's table under their
/// build indexes. Each builder empties the name table and refills it through Make, so Get and Tap
/// reach only the scene built last. Common gives both games the board, boosters, dialogs and pause
/// panel, and leaves the shared ones in static fields that the game builders then wire into the
/// token scripts. Builders run inside Engine.Load with its loading flag set, so no Awake or
/// OnEnable fires before every field is assigned. Cell lays the squares on a unit grid, and
/// SquareOf maps a position back to a square.
/// </summary>
public static class Scenes
{
	/// <summary>The objects of the scene built last, by name, inactive ones too.</summary>
	public static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

	// Foot and top of each ladder, head and tail of each snake.
	static readonly int[] ladders = { 3, 22, 7, 27, 13, 46, 21, 42, 29, 44, 48, 69, 54, 76, 60, 79, 75, 95, 82, 98 };
	/// <summary>
	/// Common reads both tables two at a time, so each must keep an even length; the pair 17, 4 is
	/// a snake from square 17 down to 4. A square listed both as a ladder foot and as a snake head
	/// would get two LaddersList components.
	/// </summary>
	static readonly int[] snakes = { 17, 4, 30, 8, 38, 15, 51, 11, 58, 19, 73, 35, 84, 56, 89, 49, 93, 65, 96, 77 };

	/// <summary>
	/// Set by Common and read straight after by AgainstComputer or ForTwo; Menu leaves them as they
	/// are, so once the menu loads they still point at the removed objects of the last game.
	/// </summary>
	static GameObject board, win, lose, rateUs, glowP1, glowP2, portrait1, portrait2;
	static GameObject[] boosters;

	public static void Register()
	{
		SceneManager.scenes[0] = Menu;
		SceneManager.scenes[1] = AgainstComputer;
		SceneManager.scenes[2] = ForTwo;
	}

	/// <summary>
	/// The dictionary indexer throws for a name not built in the current scene; Make overwrites by
	/// name, so of two objects sharing a name only the later is found.
	/// </summary>
	public static GameObject Get(string name) => objects[name];

	/// <summary>The player taps the object in the next frame.</summary>
	public static void Tap(string name) => Input.Tap(Get(name).transform.position);

	/// <summary>Runs frames until done, at most the given number; tells whether it got done.</summary>
	public static bool RunUntil(Func<bool> done, int frames = 20000)
	{
		// done is checked before each frame, so a condition already met runs no frame; the default
		// 20000 frames at 1/60 s is about 333 s of game time.
		for (int i = 0; i < frames && !done(); i++) Engine.Frame();
		return done();
	}

	/// <summary>The cell of a square, 1 to 100: 1 unit apart, a zig-zag from the bottom left.</summary>
	public static Vector3 Cell(int square)
	{
		// Odd rows run right to left: square 10 is at (9, 0), 11 at (9, 1) and 20 at (0, 1).
		// Squares outside 1 to 100 are not checked; 0 gives (-1, 0).
		int row = (square - 1) / 10, column = (square - 1) % 10;
		return new Vector3(row % 2 == 0 ? column : 9 - column, row);
	}

	/// <summary>The square whose cell is nearest to the object.</summary>
	public static int SquareOf(GameObject token)
	{
		Vector3 p = token.transform.position;
		// Distance is the sum of the x and y gaps, and z is ignored: a token at (9, 0.6) is 0.6
		// from square 10 and 0.4 from square 11, so it counts as 11. OrderBy is stable, so a tie
		// goes to the lower square.
		return Enumerable.Range(1, 100).OrderBy(s => Math.Abs(Cell(s).x - p.x) + Math.Abs(Cell(s).y - p.y)).First();
	}

	static void Menu()
	{
		// Only the name table is emptied here; Engine.Load has already removed every object whose
		// root is not kept, and kept ones stay in the scene but out of Get.
		objects.Clear();
		Music("GamePlayM");
		Make("AppLovin").AddComponent<Lovin>();
		Make("AdMob").AddComponent<GoogleMobileAdsDemoScript>();
		Make("GoogleAnalytics").AddComponent<GoogleAnalytics>();

		// Shown by a UI button of the menu, which is the host's.
		GameObject panel = Make("EnterName");
		// AddComponent returns the Text, so the next line finds the object again by name to add
		// its second script.
		Make("player1Name", 0, 3, panel).AddComponent<Text>();
		objects["player1Name"].AddComponent<Player1Name>();
		Make("player2Name", 0, 2, panel).AddComponent<Text>();
		objects["player2Name"].AddComponent<Player2Name>();
		Make("nameWarning", 0, 1, panel).AddComponent<SpriteRenderer>().enabled = false;
		objects["nameWarning"].AddComponent<NullNameCheck>();
		// Made a child of EnterName, so its Replay gets Start and Update calls only while that
		// panel is active.
		Play(Button("playForTwo", 0, -1, panel), 2).isLevelSelect = true;

		MainManueCamers menu = Make("MainCamera").AddComponent<MainManueCamers>();
		menu.EnterName = panel;
		menu.Name = Make("playerName").AddComponent<Text>();
		menu.StateHS = Make("stateHS").AddComponent<Text>();
		menu.StateName = Make("stateName").AddComponent<Text>();
		menu.scoor = Make("scoor").AddComponent<Text>();
		Play(Button("playVsComputer", 3, -1), 1).isLevelSelect = true;
		Button("facebook", 6, -1).AddComponent<FaceBookLink>();
	}

	static void AgainstComputer()
	{
		Common(1);
		GameObject finger = Make("finger", 12, 2);
		GameObject dice = Button("dice", 12, 1);
		string[] computer = { "AnimLayerUp", "soundP1", "randmNum1", "AnimLayerDown" };
		Animator diceAnimator = Dice(dice, "randmNum");
		// Both triggers send randmNum1 where the "new" clip sends randmNum; the messages reach the
		// dice's scripts a frame after the trigger, and are dropped if the animator is disabled by
		// then or the dice is inactive.
		diceAnimator.clips["next"] = computer;
		diceAnimator.clips["Circle"] = computer;
		RandomMove move = dice.AddComponent<RandomMove>();
		move.diceImg = Faces();
		move.finger = finger;

		PlayerMovement human = Token("MainPlayer").AddComponent<PlayerMovement>();
		human.allBoosters = boosters;
		human.rateusDilaogue = rateUs;
		human.diceRoll = dice;
		human.AiPlayer = diceAnimator;
		human.numberings = board;
		human.winDialogue = win;
		human.DiceAnim = dice;
		human.player1Scale = portrait1;
		human.player2Scale = portrait2;
		human.glowP1 = glowP1;
		human.glowP2 = glowP2;

		PlayerAi computerToken = Token("playerAI").AddComponent<PlayerAi>();
		computerToken.allBoosters = boosters;
		computerToken.rateusDilaogue = rateUs;
		computerToken.player = human.gameObject;
		computerToken.numberings = board;
		computerToken.dice = dice;
		computerToken.loseDialogue = lose;
		computerToken.finger = finger;
		computerToken.player1Scale = portrait1;
		computerToken.player2Scale = portrait2;
		computerToken.glowP1 = glowP1;
		computerToken.glowP2 = glowP2;

		// The lucky wheel: six slots round its centre, the pointer over the top one. The slots are
		// wide enough that, as the wheel turns, one always meets the pointer, as the wedges do.
		GameObject circle = Make("circle", 20, 5, active: false);
		// Built inactive, so none of the wheel's scripts below wake or get Update calls until the
		// circle is activated; wheelButton's openCircle holds it as circleScene.
		circle.AddComponent<BoolTrue>();
		GameObject wheelButton = Button("wheelButton", 12, 4);
		wheelButton.AddComponent<Animator>();
		Make("wheelLocked", 12, 4, wheelButton);
		wheelButton.AddComponent<openCircle>().circleScene = circle;
		GameObject bigCircle = Make("bigCircle", 20, 5, circle);
		Animator turning = bigCircle.AddComponent<Animator>();
		// While enabled, Engine.Frame turns each child of bigCircle, here the six slots, clockwise
		// about (20, 5) by 400/60, about 6.7 degrees a frame; centre, buttons and pointer hang
		// from circle and stay put.
		turning.enabled = false;
		turning.turn = 400;
		GameObject[] slots = new GameObject[6];
		for (int i = 0; i < slots.Length; i++)
		{
			// Slot i sits 60i degrees clockwise from the top at radius 2: slot 1 at (20, 7), slot
			// 4 at (20, 3).
			double angle = (90 - 60 * i) * Math.PI / 180;
			slots[i] = Make("slot" + (i + 1), 20 + 2 * (float)Math.Cos(angle), 5 + 2 * (float)Math.Sin(angle), bigCircle);
			slots[i].AddComponent<SpriteRenderer>().sprite = new Sprite { name = "prize" + (i + 1) };
			// Slot 1's box covers y 6.2 to 7.8, which takes in the pointer's centre at (20, 7.6).
			slots[i].AddComponent<Collider2D>().size = new Vector2(1.6f, 1.6f);
		}
		GameObject center = Make("center", 20, 5, circle);
		center.AddComponent<SpriteRenderer>().enabled = false;
		// claim and stop hang from circle, so they are active in the hierarchy only while the
		// wheel is open, which is what Program checks before tapping them.
		GameObject claim = Button("claim", 17.5f, 2, circle);
		GameObject stop = Button("stop", 22.5f, 2, circle);
		GameObject pointer = Make("pointer", 20, 7.6f, circle);
		pointer.AddComponent<Collider2D>().size = new Vector2(0.5f, 0.5f);
		FindNumber indicator = pointer.AddComponent<FindNumber>();
		indicator.allNumbers = slots;
		indicator.centerObj = center;
		indicator.claimBtn = claim;
		indicator.stpBtn = stop;
		indicator.bigCircle = bigCircle;
		StopCircle stopCircle = stop.AddComponent<StopCircle>();
		stopCircle.eclipseAnimator = bigCircle;
		stopCircle.indicator = indicator;
		stopCircle.claimButton = claim;
		ClaimPrize claimPrize = claim.AddComponent<ClaimPrize>();
		claimPrize.circleParent = circle;
		claimPrize.finger = finger;
	}

	static void ForTwo()
	{
		Common(2);
		GameObject finger = Make("finger", 12, 5, active: false);
		GameObject diceP1 = DiceFor2("diceP1", 12, 1, "randmNum1", finger);
		GameObject diceP2 = DiceFor2("diceP2", 12, 7, "randmNum", finger);
		GameObject start = Button("tapToStart", 4.5f, 5);
		Animator startAnimator = start.AddComponent<Animator>();
		// Its "" clip sends anim to the start button's scripts on the frame after the animator is
		// enabled.
		startAnimator.enabled = false;
		startAnimator.clips[""] = new[] { "anim" };
		DiceAnimFor2 tapToStart = start.AddComponent<DiceAnimFor2>();
		tapToStart.diceAnim = diceP1;
		tapToStart.finger = finger;

		// Each mover, its walk done, shows the other player's dice.
		Player1 player1 = Token("playerAI").AddComponent<Player1>();
		player1.allBoosters = boosters;
		player1.rateusDilaogue = rateUs;
		player1.numberings = board;
		player1.dice = diceP1;
		player1.loseDialogue = lose;
		player1.DiceAnimP1 = diceP2;
		player1.DiceAnimP2 = diceP1;
		player1.fingerAnim = finger;
		player1.player1Scale = portrait1;
		player1.player2Scale = portrait2;
		player1.glowP1 = glowP1;
		player1.glowP2 = glowP2;

		// Player2 goes on the token named MainPlayer, as Player1 went on playerAI; Program's
		// movers look the tokens up by these names.
		Player2 player2 = Token("MainPlayer").AddComponent<Player2>();
		player2.allBoosters = boosters;
		player2.rateusDilaogue = rateUs;
		player2.numberings = board;
		player2.diceRoll = diceP2;
		player2.winDialogue = win;
		player2.DiceAnimP1 = diceP1;
		player2.DiceAnimP2 = diceP2;
		player2.fingerAnim = finger;
		player2.player1Scale = portrait1;
		player2.player2Scale = portrait2;
		player2.glowP1 = glowP1;
		player2.glowP2 = glowP2;
		player1.player = player2.gameObject;

		ShowP1Name name1 = Make("player1Label", 2, 11).AddComponent<Text>().gameObject.AddComponent<ShowP1Name>();
		name1.isTrue = true;
		name1.Player1 = Make("player1NameMissing", 2, 12, active: false);
		ShowP1Name name2 = Make("player2Label", 7, 11).AddComponent<Text>().gameObject.AddComponent<ShowP1Name>();
		name2.player2 = Make("player2NameMissing", 7, 12, active: false);
		Make("score1", 2, 10.5f).AddComponent<Text>().gameObject.AddComponent<ScoreManager>();
		Make("score2", 7, 10.5f).AddComponent<Text>().gameObject.AddComponent<ScoreManagerTxt2>();
	}

	/// <summary>What both games hold: the board, boosters, dialogs, pause, ads and music.</summary>
	static void Common(int scene)
	{
		objects.Clear();
		Make("Audio").AddComponent<Audio>();
		Music("GameMusic");
		Make("AdMob").AddComponent<GoogleMobileAdsDemoScript>();

		board = Make("numberings");
		// Squares are parented in order, so board's child at index s - 1 is square s.
		for (int s = 1; s <= 100; s++) Make("square" + s, Cell(s).x, Cell(s).y, board);
		for (int i = 0; i < ladders.Length; i += 2)
		{
			LaddersList ladder = Get("square" + ladders[i]).AddComponent<LaddersList>();
			// For the ladder from 3 to 22 this stores {21}, the index of square 22 among board's
			// children, and 22 as the last square.
			ladder.laddersIndex = new[] { ladders[i + 1] - 1 };
			ladder.lastLadderIndex = ladders[i + 1];
		}
		for (int i = 0; i < snakes.Length; i += 2)
		{
			LaddersList snake = Get("square" + snakes[i]).AddComponent<LaddersList>();
			// The slide path is the midpoint, then the tail: for 17 to 4, Cell(17) is (3, 1) and
			// Cell(4) is (3, 0), giving (3, 0.5) and then (3, 0).
			snake.snakes = new[] { (Cell(snakes[i]) + Cell(snakes[i + 1])) * 0.5f, Cell(snakes[i + 1]) };
			snake.lastSnakeIndex = snakes[i + 1];
		}

		// A rung walker along the first ladder.
		DataLadder walker = Make("ladderWalker", Cell(3).x, Cell(3).y).AddComponent<DataLadder>();
		walker.ladder1 = new[] { 1, 2, 3 };
		for (int i = 1; i <= 3; i++) Make("rung" + i, Cell(3).x, Cell(3).y + i * 0.6f, walker.gameObject);

		boosters = new GameObject[6];
		for (int i = 0; i < boosters.Length; i++)
		{
			boosters[i] = Make("booster" + (i + 1));
			// prefab keeps these out of activeInHierarchy, so their scripts never wake; the copies
			// that Instantiate makes don't carry the flag and do run.
			boosters[i].prefab = true;
			boosters[i].AddComponent<SpriteRenderer>().sprite = new Sprite { name = "bonus" + (i + 1) };
			boosters[i].AddComponent<ParticleSystem>().duration = 1.5f;
			boosters[i].AddComponent<CFX2_AutoRotate>();
			boosters[i].AddComponent<CFX_ShurikenThreadFix>();
			boosters[i].AddComponent<CFX_AutoDestructShuriken>();
		}

		win = EndDialog("winDialogue");
		lose = EndDialog("loseDialogue");
		rateUs = Make("rateUs", 4.5f, 5, active: false);
		rateUs.AddComponent<BoolTrue>();
		Button("rateUsClose", 15, 8, rateUs).AddComponent<ExitDialogue>().dialogue = rateUs;
		Make("backKey").AddComponent<IsRateUsOpened>().RateUsDialogue = rateUs;

		GameObject pauseUi = Make("pauseUi", 4.5f, 5, active: false);
		pauseUi.AddComponent<BoolTrue>();
		Button("pause", 12, 9).AddComponent<PauseBtn>().pauseUi = pauseUi;
		Button("pauseClose", 15, 6, pauseUi).AddComponent<ExitDialogue>().dialogue = pauseUi;
		// home loads the menu, and retry reloads scene, the index Common was given, so it restarts
		// the same game.
		Play(Button("home", 15, 4, pauseUi), 0).isMainMenu = true;
		Replay retry = Play(Button("retry", 15, 2, pauseUi), scene);
		retry.isRetryANim = true;
		retry.handAnim = Make("hand", 15, 3, pauseUi);

		glowP1 = Make("glowP1", 2, 10);
		glowP2 = Make("glowP2", 7, 10);
		portrait1 = Make("portrait1", 1, 10);
		portrait2 = Make("portrait2", 8, 10);
	}

	static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
	{
		var o = new GameObject(name);
		// The position is set before parenting, and SetParent keeps world positions, so each
		// object lands exactly at (x, y).
		o.transform.position = new Vector3(x, y);
		o.transform.SetParent(parent?.transform);
		// A new object starts active, so only active: false changes anything; during a load Wake
		// does nothing, and Engine.Load wakes the roots afterwards.
		o.SetActive(active);
		objects[name] = o;
		return o;
	}

	static GameObject Button(string name, float x, float y, GameObject parent = null)
	{
		GameObject o = Make(name, x, y, parent);
		o.AddComponent<Collider2D>();
		return o;
	}

	static Replay Play(GameObject button, int level)
	{
		Replay replay = button.AddComponent<Replay>();
		replay.level = level;
		return replay;
	}

	static void Music(string name)
	{
		Make(name).AddComponent<SoundInit>().SoundClip = new AudioClip { name = name };
	}

	static GameObject Token(string name)
	{
		GameObject token = Make(name, Cell(1).x, Cell(1).y);
		token.AddComponent<SpriteRenderer>();
		token.AddComponent<Animator>();
		token.AddComponent<AudioSource>();
		return token;
	}

	/// <summary>A dice: its "new" clip sends the roll to its script, with its sound and layers.</summary>
	static Animator Dice(GameObject dice, string roll)
	{
		dice.AddComponent<SpriteRenderer>();
		dice.AddComponent<AudioSource>().clip = new AudioClip { name = "dice" };
		Animator animator = dice.AddComponent<Animator>();
		animator.clips["new"] = new[] { "AnimLayerUp", "soundP1", roll, "AnimLayerDown" };
		return animator;
	}

	static GameObject DiceFor2(string name, float x, float y, string roll, GameObject finger)
	{
		GameObject dice = Button(name, x, y);
		dice.SetActive(false);
		Dice(dice, roll);
		RandomMoveFor2 move = dice.AddComponent<RandomMoveFor2>();
		move.diceImg = Faces();
		move.fingerAnim = finger;
		return dice;
	}

	/// <summary>
	/// A fresh array on each call, dice1 to dice6 at indexes 0 to 5, so no two dice scripts share
	/// one.
	/// </summary>
	static Sprite[] Faces() => Enumerable.Range(1, 6).Select(n => new Sprite { name = "dice" + n }).ToArray();

	static GameObject EndDialog(string name)
	{
		GameObject dialog = Make(name, 4.5f, 5, active: false);
		dialog.AddComponent<AudioSource>().clip = new AudioClip { name = name };
		dialog.AddComponent<OnWinSound>();
		dialog.AddComponent<GameLoopEndChartBoost>();
		return dialog;
	}
}
