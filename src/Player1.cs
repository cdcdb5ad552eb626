/*
 * Drives one token: it walks cell by cell after a roll, climbs ladders, slides down snakes, takes
 * star bonuses and switches the turn indicators. Cells are the children of numberings, in order.
 * currentIndexAi is the cell the token stands on, and itemindexAi is its target, kept one above
 * that index. Each step runs in Update, one lerp step per frame, gated by AppController flags.
 * isDiceforP2 starts a walk; when the walk ends, the landing cell is checked and sent a
 * LaddersList message, whose isladder2 or snakePosAi flag runs the climb or slide in later frames.
 */
using UnityEngine;

using System;


public class Player1 : MonoBehaviour {

	public GameObject [] index;
	public GameObject [] allBoosters;
	static int currentIndex1;
	/// <summary>
	/// Static and never reset in Start, so the tally kept at the isGameOverAi check survives
	/// reloads of the scene.
	/// </summary>
	public static int ScoreP1;
	int newScore;
	bool israteUsTrue;
	public GameObject rateusDilaogue;
	public UnityEngine.UI.Text ScoreText;
	public static int itemIndex1;

	bool firsttime;
	float startTime;
	static int currentIndexAi;
	public static int itemindexAi;
	public GameObject player;

	/// <summary>
	/// A lerp fraction shared by the ladder and snake moves; it is reset to 0 at each waypoint.
	/// </summary>
	float speed;
	int counter;
	int counterSnake;

	public GameObject numberings;
	public GameObject dice;
	public GameObject loseDialogue;
	public bool isSame;
	public GameObject DiceAnimP1;
	public GameObject DiceAnimP2;
	public GameObject fingerAnim;
	public GameObject player1Scale;
	public GameObject player2Scale;
	public GameObject glowP1;
	public GameObject glowP2;

	void Start () {
		AppController.AfterLadderMoveP1 = false;
		AppController.AfterLadderMoveP2 = false;
		isSame = true;
		AppController._isDialogue = false;
		AppController.IsGameOver = false;
		AppController.isladder2 = false;
		currentIndexAi = 0;
		itemIndex1 = 0;
		currentIndex1 = 0;
		itemindexAi = 0;
		// The Inspector value of index is replaced at start, so the cell order follows the child
		// order under numberings.
		index = new GameObject[numberings.transform.childCount];
		for (int i = 0; i < numberings.transform.childCount; i++) {
			index [i] = numberings.transform.GetChild (i).gameObject;
		}
	}



	void Update () {

		// The walk raises this flag when the token reaches cell 99, and it is cleared here so the
		// dialogue and the score step happen once.
		if (AppController.isGameOverAi) {
			loseDialogue.SetActive(true);
			ScoreP1++;
			AppController.isGameOverAi=false;
		}

		// When both tokens share a target, this token drops 0.3 units so they don't overlap.
		// isSame limits this to once per move and is set back to true when a walk ends.
		if (itemindexAi == Player2.itemIndex) {
			if(isSame)
			{
				Position();
				isSame = false;}
		}
		

		//ladder
		if (AppController.isladder2) {
			
			GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("stair");
			GetComponent<AudioSource>().playOnAwake = false;
			GetComponent<AudioSource>().loop = false;

			if (AppController.isMusic) {
				if (GetComponent<AudioSource>().isPlaying==false) {
					GetComponent<AudioSource>().Play();
				}
			}
			// Each frame lerps from the current position toward the cell by speed, which grows
			// 0.03 a frame, so the token eases in. Once speed reaches 0.8, after about 27 frames,
			// it snaps to the cell and moves to the next entry.
			if (counter < AppController.currentLadder.Count) {
				int square = (int)AppController.currentLadder [counter];
				if (speed<0.8f)
				{	
					gameObject.transform.position = new Vector3(Mathf.Lerp(this.transform.position.x, index[square].transform.position.x,speed),  Mathf.Lerp(this.transform.position.y, index[square].transform.position.y,speed),0);
					speed += 0.03f;
				}
				else
				{
					gameObject.transform.position = new Vector3(index[square].transform.position.x,  index[square].transform.position.y,0);
					speed = 0;
					currentIndexAi = square;
					// itemindexAi stays one less than the cell index. The +2 after the climb
					// brings it to square+1, which matches Player2's itemIndex = square+1.
					itemindexAi = square-1;
					counter++;
					gameObject.GetComponent<Animator>().enabled=false;
				}
			}

			else {
				itemindexAi +=2;
				AppController.AfterLadderMoveP2=true;
				GetComponent<AudioSource>().Stop();
				AppController.isladder2 = false;
			}
		}

		if (AppController.snakePosAi) {
			
			GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("snake");
			GetComponent<AudioSource>().playOnAwake = false;
			GetComponent<AudioSource>().loop = false;
			
			if (AppController.isMusic) {
				if (GetComponent<AudioSource>().isPlaying==false) {
					GetComponent<AudioSource>().Play();
				}
			}

			if (counterSnake < AppController.currentSnake.Count) {
				// Snake entries are world positions, not cell indices. Speed grows 0.08 a frame
				// here, so each waypoint takes about 10 frames.
				Vector3 waypoint = (Vector3)AppController.currentSnake [counterSnake];
				if (speed<0.8f)
				{	
					gameObject.transform.position = new Vector3(Mathf.Lerp(this.transform.position.x, waypoint.x,speed),  Mathf.Lerp(this.transform.position.y, waypoint.y,speed),0);
					speed += 0.08f;
				}
				else
				{
					gameObject.transform.position = new Vector3(waypoint.x,  waypoint.y,0);
					speed = 0;
					// Setting both indices from AfterSnake leaves currentIndexAi one below
					// itemindexAi, so the walk check finds nothing left to step.
					currentIndexAi = AppController.AfterSnake-1;
					itemindexAi = AppController.AfterSnake;
					counterSnake++;
					gameObject.GetComponent<Animator>().enabled=false;
				}
			}
			else{
				AppController.snakePosAi = false;
				GetComponent<AudioSource>().Stop();
			}
		}

		if (AppController.isDiceforP2) {
			gameObject.GetComponent<Animator> ().enabled = true;
			gameObject.GetComponent<SpriteRenderer>().enabled = true;

			// Steps one cell at a time until currentIndexAi equals itemindexAi - 1. For example,
			// at cell 4 with itemindexAi 8 it steps to 5, 6 and 7, then falls to the else branch.
			if (currentIndexAi < itemindexAi - 1 && !AppController.isGameOverAi) {
				if (startTime<0.8f)
				{
					startTime += 0.03f;
					transform.position = new Vector3 (Mathf.Lerp (index[currentIndexAi].transform.position.x, index[currentIndexAi + 1].transform.position.x, startTime), Mathf.Lerp (index[currentIndexAi].transform.position.y, index[currentIndexAi + 1].transform.position.y, startTime), 0);
				}
				else
				{
					transform.position = index[currentIndexAi+1].transform.position;
					currentIndexAi++;
					if(currentIndexAi >=99)
					{
						AppController.isGameOverAi = true;
						AppController._isDialogue=true;
					}
					startTime = 0;
				}
			}
			else{
				// The move is finished: the roll flag is cleared, P1's dice and finger are shown,
				// and the scales and glow swap.
				startTime = 0;
				AppController.isDiceforP2 = false;
				DiceAnimP1.SetActive(true);
				DiceAnimP2.SetActive(false);
				fingerAnim.SetActive(true);
				isSame = true;
				player1Scale.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
				player2Scale.transform.localScale = new Vector3(1.1f,1.1f,0);
				glowP1.SetActive(false);
				glowP2.SetActive(true);

				gameObject.GetComponent<Animator> ().enabled = false;

				// Star cells hand off to FoundStar. The return skips the ladder and snake checks
				// and the collider enable below for this frame.
				if (itemindexAi == 9 || itemindexAi == 20 || itemindexAi == 23 || itemindexAi == 31 || itemindexAi == 61 || itemindexAi == 67 || itemindexAi == 86 || itemindexAi == 94) {
					FoundStar();
					return;
				}
				//ladder
				if (itemindexAi == 3) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					// counter must be 0 so the climb starts at the first entry. The cell's ladder
					// method fills currentLadder and raises isladder2, which the ladder block
					// picks up next frame.
					counter = 0;
					index[itemindexAi -1].SendMessage ("ladder");

				}
				if (itemindexAi == 7) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counter = 0;
					index[itemindexAi -1].SendMessage ("ladder");
					
				}
				if (itemindexAi == 13) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counter = 0;
					index[itemindexAi -1].SendMessage ("ladder");
					
				}
				if (itemindexAi == 21) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counter = 0;
					index[itemindexAi -1].SendMessage ("ladder");
					
				}
				if (itemindexAi == 29) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counter = 0;
					index[itemindexAi -1].SendMessage ("ladder");
					
				}
				if (itemindexAi == 48) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counter = 0;
					index[itemindexAi -1].SendMessage ("ladder");
					
				}
				if (itemindexAi == 54) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counter = 0;
					index[itemindexAi -1].SendMessage ("ladder");
					
				}

				if (itemindexAi == 60) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counter = 0;
					index[itemindexAi -1].SendMessage ("ladder");
					
				}

				if (itemindexAi == 75) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counter = 0;
					index[itemindexAi -1].SendMessage ("ladder");
					
				}

				if (itemindexAi == 82) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counter = 0;
					index[itemindexAi -1].SendMessage ("ladder");
					
				}

				//snake
				if (itemindexAi == 17) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					// counterSnake is reset so that the slide raised by SnakesManagerAi starts at
					// the first waypoint.
					counterSnake = 0;
					index[itemindexAi -1].SendMessage ("SnakesManagerAi");
				}
				
				if (itemindexAi == 30) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counterSnake = 0;
					index[itemindexAi -1].SendMessage ("SnakesManagerAi");
				}
				
				if (itemindexAi == 38) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counterSnake = 0;
					index[itemindexAi -1].SendMessage ("SnakesManagerAi");
				}
				
				if (itemindexAi == 51) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counterSnake = 0;
					index[itemindexAi -1].SendMessage ("SnakesManagerAi");
				}
				
				if (itemindexAi == 73) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counterSnake = 0;
					index[itemindexAi -1].SendMessage ("SnakesManagerAi");
				}
				
				if (itemindexAi == 84) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counterSnake = 0;
					index[itemindexAi -1].SendMessage ("SnakesManagerAi");
				}
				
				if (itemindexAi == 58) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counterSnake = 0;
					index[itemindexAi -1].SendMessage ("SnakesManagerAi");
				}
				
				if (itemindexAi == 89) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counterSnake = 0;
					index[itemindexAi -1].SendMessage ("SnakesManagerAi");
				}
				
				if (itemindexAi == 93) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counterSnake = 0;
					index[itemindexAi -1].SendMessage ("SnakesManagerAi");
				}
				
				if (itemindexAi == 96) {
					gameObject.GetComponent<Animator>().enabled=true;
					
					counterSnake = 0;
					index[itemindexAi -1].SendMessage ("SnakesManagerAi");
				}
				
				// Once the token passes cell 50 while RateUs is still 0, rateusDilaogue shows, once
				// a game.
				if(itemindexAi >= 50)
				{
					if(PlayerPrefs.GetInt("RateUs")==0)
					{
						if(israteUsTrue == false)
						{
							israteUsTrue = true;
							rateusDilaogue.SetActive(true);
						}
					}
				}
			}

			// Runs on every frame while isDiceforP2 is set, including the frame a move ends,
			// unless a star return skipped it.
			DiceAnimP2.GetComponent<Collider2D>().enabled = true;
		}

	}


	/// <summary>
	/// Random.Range with int arguments excludes 7, so bonus is 1 to 6 and allBoosters needs six
	/// entries. After 1.5 s the booster is destroyed and CreateMovementAfterMovement raises
	/// isDiceforP2 again, so the walk resumes toward the new target. For example, a star at 9 with
	/// bonus 4 gives 13; the walk ends on cell index 12, and 13 then starts a ladder.
	/// </summary>
	public void FoundStar()
	{
		// Drops any pending resume, so only one is queued.
		CancelInvoke ();
		int bonus = UnityEngine.Random.Range (1, 7);
		GameObject booster = Instantiate (allBoosters [bonus - 1], transform.position, Quaternion.identity);
		Destroy (booster, 1.5f);
		itemindexAi +=bonus;
		Invoke ("CreateMovementAfterMovement", 1.5f);
	}

	void CreateMovementAfterMovement()
	{
						AppController.isDiceforP2 = true;
	}

	public void Position()
	{
		gameObject.transform.position = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y-0.3f,gameObject.transform.position.z);
	}

	/// <summary>
	/// Sets the same dice, finger and glow state as the end of a move, without touching the scales.
	/// </summary>
	public void funForP2()
	{
		glowP1.SetActive(false);
		glowP2.SetActive(true);
		DiceAnimP1.SetActive(true);
		DiceAnimP2.SetActive(false);
		fingerAnim.SetActive(true);
	}
}
