/*
 * Moves the computer-controlled token across the board: a dice walk one square at a time, ladder
 * climbs, snake slides and star bonus moves, each driven frame by frame from Update by static
 * flags in AppController. RandomMove.randmNum1 raises itemindexAi and sets AppController.isAiDice.
 * Update then walks currentIndexAi up to that square. At the end square it either starts a star
 * bonus, sends a ladder or snake message to that square's object, or hands the turn back through a
 * delayed FunForDice. PlayerMovement reads itemindexAi to offset the two tokens when they share a
 * square.
 */
using UnityEngine;

public class PlayerAi : MonoBehaviour
{
	private static int currentIndex1;
	bool israteUsTrue;
	public GameObject[] allBoosters;
	public GameObject rateusDilaogue;
	public static int itemIndex1 = 0;
	public GameObject[] index;
	/// <summary>
	/// Zero-based board index the token is drawn at; the walk in Update steps it one square at a
	/// time toward itemindexAi - 1.
	/// </summary>
	private static int currentIndexAi;
	/// <summary>
	/// One-based target square, where 0 means off the board. RandomMove adds the roll to it,
	/// FoundStar adds a bonus, and ladder and snake moves overwrite it.
	/// </summary>
	public static int itemindexAi;
	public GameObject player;
	private bool firsttime;
	/// <summary>
	/// Walk interpolation factor; it grows in 0.03 steps until it reaches 0.8, then goes back to 0
	/// after the snap to the next square.
	/// </summary>
	private float startTime;
	/// <summary>
	/// Easing factor shared by ladder and snake moves; it goes back to 0 at every reached waypoint.
	/// </summary>
	private float speed;
	/// <summary>
	/// Position in AppController.currentLadder of the next square to move to; set to 0 before a
	/// ladder message is sent.
	/// </summary>
	private int counter;
	private int counterSnake;
	public GameObject numberings;
	public GameObject dice;
	public GameObject loseDialogue;

	public GameObject finger,player1Scale,player2Scale;
	public GameObject glowP1, glowP2;

	/// <summary>
	/// Lets Position run once per turn; cleared after the offset is applied and set again when a
	/// dice walk ends.
	/// </summary>
	public bool isSame = true;
	void Start()
	{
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
		// Child i of numberings is taken as board square i + 1, so the children must be in board
		// order; index 99 is the last square.
		index = new GameObject[numberings.transform.childCount];
		 
		for (int i = 0; i < numberings.transform.childCount; i++)
		{
			index[i] = numberings.transform.GetChild (i).gameObject;
		}
	}
	void Update()
	{
		if (AppController.isGameOverAi) 
		{
			loseDialogue.SetActive (true);

		}
		// When both tokens end on the same square, this token is shifted down by 0.3 so the two do
		// not overlap; PlayerMovement shifts its own token up in the same case.
		if (itemindexAi == PlayerMovement.itemIndex&&isSame) 
		{
			Position ();
			isSame = false;
		}
		if (AppController.isladder2) 
		{

			// The clip is reassigned every frame of the ladder move, but Play only starts when
			// music is on and nothing is already playing, so the sound is not restarted each
			// frame.
			GetComponent<AudioSource>().clip=Resources.Load<AudioClip>("stair");
			GetComponent<AudioSource>().playOnAwake=false;
			GetComponent<AudioSource>().loop=false;
			if (AppController.isMusic&&!GetComponent<AudioSource>().isPlaying) 
			{
				GetComponent<AudioSource>().Play();

			}	
			if (counter < AppController.currentLadder.Count) 
			{
				// Each ladder entry is a zero-based square index. Lerping from the moving current
				// position with a growing factor eases the motion: with speed at 0.3, 30% of the
				// remaining gap is closed that frame.
				int square = (int)(AppController.currentLadder[counter]);

				if (speed < 0.8f)
				{
					gameObject.transform.position = new Vector3 (Mathf.Lerp (transform.position.x, (index[square].transform.position.x), speed), Mathf.Lerp (transform.position.y, (index[square].transform.position.y), speed), 0);
					speed += 0.03f;
				}
				else
				{
					// At 0.8 the token snaps to the square and both indexes follow it, so a later
					// dice walk starts from where the ladder left it.
					gameObject.transform.position = new Vector3 ((index[square].transform.position.x), (index[square].transform.position.y), 0);
					speed = 0;
					currentIndexAi = square;
					itemindexAi=square+1;
					counter++;

					gameObject.GetComponent<Animator> ().enabled = false;
				}
			} 
			else 
			{
				// The ladder list is used up; the turn is handed back one second later.
				AppController.AfterLadderMoveP2 = true;
				GetComponent<AudioSource> ().Stop ();
				AppController.isladder2 = false;
				Invoke ("FunForDice",1);
			}
		}

		if (AppController.snakePosAi) 
		{
			GetComponent<AudioSource>().clip=Resources.Load<AudioClip>("snake");
			GetComponent<AudioSource>().playOnAwake=false;
			GetComponent<AudioSource>().loop=false;
			if (AppController.isMusic&&!GetComponent<AudioSource>().isPlaying) 
			{
				GetComponent<AudioSource>().Play();

			}

			if (counterSnake < AppController.currentSnake.Count) 
			{
				// Snake entries are world positions, not squares; the factor grows by 0.08, so
				// each waypoint takes about ten frames.
				Vector3 waypoint = (Vector3)(AppController.currentSnake[counterSnake]);
				if (speed < 0.8f)
				{
					gameObject.transform.position = new Vector3 (Mathf.Lerp (transform.position.x, waypoint.x, speed), Mathf.Lerp (transform.position.y, waypoint.y, speed), 0);
					speed += 0.08f;
				}
				else
				{
					gameObject.transform.position = new Vector3 (waypoint.x, waypoint.y, 0);
					speed = 0;
					// Every reached waypoint sets the indexes to the snake's one-based end square,
					// AppController.AfterSnake.
					currentIndexAi = AppController.AfterSnake-1;
					itemindexAi=AppController.AfterSnake;
					counterSnake++;

					gameObject.GetComponent<Animator> ().enabled = false;
				}

			} 
			else 
			{
				AppController.snakePosAi = false;
				GetComponent<AudioSource>().Stop();
				Invoke("FunForDice",1);

			}
		}
		if (AppController.isAiDice) 
		{
			gameObject.GetComponent<Animator>().enabled=true;
			gameObject.GetComponent<SpriteRenderer> ().enabled = true;
			// Worked walk: currentIndexAi 4 and itemindexAi 8 make three hops, to indexes 5, 6 and
			// 7, each taking about 27 frames of 0.03 steps.
			if (currentIndexAi < itemindexAi - 1 && !AppController.isGameOverAi) 
			{
				if (startTime < 0.8f)
				{
					startTime += 0.03f;
					transform.position = new Vector3 (Mathf.Lerp (index [currentIndexAi].transform.position.x, index [currentIndexAi+1].transform.position.x, startTime),
						Mathf.Lerp (index [currentIndexAi].transform.position.y, index [currentIndexAi+1].transform.position.y, startTime), 0);
				}
				else
				{
					transform.position = (index [currentIndexAi+1].transform.position);
					currentIndexAi=currentIndexAi +1;

					// Index 99 is square 100. Reaching it ends the game for the computer and
					// blocks dice clicks through _isDialogue.
					if (currentIndexAi >= 99) 
					{
						AppController.isGameOverAi=true;
						AppController._isDialogue=true;

					}
					startTime = 0;



				}
			} 
			else 
			{
				// Walk finished. The handover is queued for one second later; ladder, snake and
				// star squares cancel it with CancelInvoke and queue their own handover when their
				// move ends.
				startTime = 0;
				AppController.isAiDice = false;
				isSame = true;
				 
				finger.SetActive (true);
				glowP1.SetActive (false);
				glowP2.SetActive (true);
				gameObject.GetComponent<Animator> ().enabled = false;
				Invoke ("FunForDice",1);


				// Star squares give a bonus move; FoundStar cancels the pending handover and
				// restarts walking afterwards, so ladders and snakes wait for where that walk ends.
				if (itemindexAi == 9 || itemindexAi == 20 || itemindexAi == 23 || itemindexAi == 31 || itemindexAi == 61 || itemindexAi == 67 || itemindexAi == 86 || itemindexAi == 94) 
				{
					FoundStar ();
					return;
				}

				if (itemindexAi == 3) 
				{
					// On a ladder square the message goes to the object of the square the token
					// stands on (index itemindexAi - 1). Update then climbs while
					// AppController.isladder2 is set.
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();

					index [itemindexAi-1].SendMessage ("ladder");
				}
				if (itemindexAi == 7) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();

					index [itemindexAi-1].SendMessage ("ladder");
				}	
				if (itemindexAi == 13) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();

					index [itemindexAi-1].SendMessage ("ladder");
				}
				if (itemindexAi == 21) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();

					index [itemindexAi-1].SendMessage ("ladder");
				}
				if (itemindexAi == 29) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();

					index [itemindexAi-1].SendMessage ("ladder");
				}
				if (itemindexAi == 48) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();

					index [itemindexAi-1].SendMessage ("ladder");
				}

				if (itemindexAi == 54) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();

					index [itemindexAi-1].SendMessage ("ladder");
				}
				if (itemindexAi == 60) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();

					index [itemindexAi-1].SendMessage ("ladder");
				}
				if (itemindexAi == 75) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();

					index [itemindexAi-1].SendMessage ("ladder");

				}
				if (itemindexAi == 82) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();

					index [itemindexAi-1].SendMessage ("ladder");

				}


				//SNAKES
				if (itemindexAi == 17) 
				{
					// Snake squares reset the waypoint counter and message the square's object;
					// the slide runs while AppController.snakePosAi is set.
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;

					CancelInvoke ();
					index [itemindexAi-1].SendMessage ("SnakesManagerAi");
				}


				if (itemindexAi == 30) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemindexAi-1].SendMessage ("SnakesManagerAi");
				}
				if (itemindexAi == 38) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemindexAi-1].SendMessage ("SnakesManagerAi");
				}

			

				if (itemindexAi == 51) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemindexAi-1].SendMessage ("SnakesManagerAi");
				}
				if (itemindexAi == 73) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemindexAi-1].SendMessage ("SnakesManagerAi");
				}
				if (itemindexAi == 84) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemindexAi-1].SendMessage ("SnakesManagerAi");
				}

				if (itemindexAi == 58) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemindexAi-1].SendMessage ("SnakesManagerAi");
				}
				if (itemindexAi == 89) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemindexAi-1].SendMessage ("SnakesManagerAi");
				}
				if (itemindexAi == 93) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemindexAi-1].SendMessage ("SnakesManagerAi");
				}
				if (itemindexAi == 96) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemindexAi-1].SendMessage ("SnakesManagerAi");
				}
				// Shown once per scene on or past square 50, and only while the saved RateUs value
				// is 0.
				if (itemindexAi>=50 && PlayerPrefs.GetInt("RateUs")==0&&!israteUsTrue) 
				{
					israteUsTrue = true;
					rateusDilaogue.SetActive (true);
				}
			}
		} 
	}

	public void FoundStar()
	{
		CancelInvoke ();
		// Random.Range with ints excludes the upper bound, so bonus is 1 to 6 and picks
		// allBoosters[0..5]; six boosters must be assigned. No bound against 100 is applied here.
		int bonus=Random.Range(1,7);
		// The booster object is spawned at the token and removed after 1.5 s, the same delay after
		// which the bonus walk starts.
		GameObject booster = Instantiate(allBoosters[bonus-1],transform.position,Quaternion.identity);
		Destroy (booster,1.5f);
		itemindexAi = itemindexAi + bonus;
		Invoke ("CreateMovementAfterMovement", 1.5f);
	}
	void CreateMovementAfterMovement()
	{
		// Restarting the dice walk moves the token on to the new itemindexAi, and its end square
		// is checked again for stars, ladders and snakes.
		AppController.isAiDice = true;
	}
	public void Position()
	{
		// The offset is not undone; the next walk or ladder move overwrites the position.
		gameObject.transform.position = new Vector3 (gameObject.transform.position.x, (gameObject.transform.position.y - 0.3f), gameObject.transform.position.z);

	}

	public void FunForDice()
	{
		// Gives the turn back by clearing IsTurnOfAi and re-enabling the dice collider that
		// RandomMove disabled on click.
		AppController.IsTurnOfAi = false;
		dice.GetComponent<Collider2D> ().enabled = true;
		glowP1.SetActive (false);
		glowP2.SetActive (true);

	}

}
