/*
 * Moves the human player's token. RandomMove.randmNum adds a roll to itemIndex and sets
 * AppController.isdiceSelected, and Update walks currentIndex up to it square by square. The end
 * square decides what follows: star squares start a bonus walk, while ladder and snake squares
 * message their board object and then animate along AppController.currentLadder or currentSnake.
 * Every other square queues lateCall, which fires a trigger on the computer player's animator.
 * RandomMove checks the same static flags before it accepts a dice click, and PlayerAi and
 * RandomMove both read itemIndex.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
	public GameObject[] index;
	public GameObject[] allBoosters;
	public GameObject rateusDilaogue;
	/// <summary>
	/// Zero-based index the token is at; the walk steps it toward itemIndex - 1.
	/// </summary>
	private static int currentIndex;
	/// <summary>
	/// One-based target square shared with RandomMove and PlayerAi; 0 means the token has not
	/// entered the board.
	/// </summary>
	public static int itemIndex = 0;
	private bool firsttime;
	private float startTime;
	public GameObject diceRoll;
	/// <summary>
	/// Animator on the computer player's token; lateCall fires its triggers to pass the turn on.
	/// </summary>
	public Animator AiPlayer;
	bool israteUsTrue;
	private float speed;
	public GameObject numberings;
	private int counter;
	private int counterSnake;
	public GameObject winDialogue;
	public bool isSame = true;

	public GameObject DiceAnim;
	public GameObject player1Scale,player2Scale;
	public GameObject glowP1, glowP2;
	private int counterp;

	void Start()
	{
		// Static state survives a scene reload, so the counters, flags and indexes are reset for a
		// new game.
		AppController.circleCounter = 0;
		AppController.AfterLadderMoveP1 = false;
		AppController.AfterLadderMoveP2 = false;
		isSame = true;
		AppController._isDialogue = false;

		AppController.isLAdder1 = false;
		currentIndex = 0;
		itemIndex = 0;
		// Child i of numberings stands for square i + 1. The walk, the index-99 game-over check
		// and every itemIndex - 1 lookup rely on that order.
		index = new GameObject[numberings.transform.childCount];
		for (int i = 0; i < numberings.transform.childCount; i++)
		{
			index[i] = numberings.transform.GetChild (i).gameObject;
		}
	}
	void Update()
	{
		if (AppController.IsGameOver) 
		{
			winDialogue.SetActive (true);

		}

		// On a shared square this token moves up 0.3 while the computer's moves down, once per
		// turn through isSame.
		if (itemIndex == PlayerAi.itemindexAi&&isSame) 
		{
			Position ();
			isSame = false;
		} 
		if (AppController.isLAdder1) 
		{
			GetComponent<AudioSource>().clip=Resources.Load<AudioClip>("stair");
			GetComponent<AudioSource>().playOnAwake=false;
			GetComponent<AudioSource>().loop=false;
			if (AppController.isMusic&&!GetComponent<AudioSource>().isPlaying) 
			{
				GetComponent<AudioSource>().Play();

			}

			// Same easing as the computer's ladder move: each frame closes a growing share of the
			// remaining gap, then at 0.8 the token snaps and both indexes move onto the reached
			// square.
			if (counter < AppController.currentLadder.Count) 
			{
				int square = (int)(AppController.currentLadder[counter]);
				if (speed < 0.8f)
				{
					gameObject.transform.position = new Vector3 (Mathf.Lerp (transform.position.x, (index[square].transform.position.x), speed), Mathf.Lerp (transform.position.y, (index[square].transform.position.y), speed), 0);
					speed += 0.03f;
				}
				else
				{
					gameObject.transform.position = new Vector3 ((index[square].transform.position.x), (index[square].transform.position.y), 0);
					speed = 0;
					currentIndex=square;
					itemIndex=square+1;
					counter++;
					Debug.Log ("indexNum:" + currentIndex);
					gameObject.GetComponent<Animator> ().enabled = false;
				}

			} 
			else 
			{

				// Ladder finished; lateCall follows one second later to pass the turn on.
				AppController.AfterLadderMoveP1 = true;
				AppController.isLAdder1 = false;
				GetComponent<AudioSource>().Stop();
				Invoke ("lateCall",1);

			}
		}

		if (AppController.snakePos) 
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
				// Snake waypoints are positions. Reaching any one of them sets the indexes to
				// AppController.AfterSnake, so the token's square is the snake's end from the
				// first waypoint on.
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
						currentIndex = AppController.AfterSnake-1;
						itemIndex = AppController.AfterSnake;
						counterSnake++;
				    gameObject.GetComponent<Animator> ().enabled = false;
					}

			} 
			else 
			{
				AppController.snakePos = false;
				GetComponent<AudioSource>().Stop();
				Invoke("lateCall",1);

			}
		}
		if (AppController.isdiceSelected) 
		{
			gameObject.GetComponent<Animator>().enabled=true;
			gameObject.GetComponent<SpriteRenderer>().enabled=true;
			// Once IsGameOver is set, the walk stops even if steps remain.
			if (currentIndex < itemIndex - 1 && !AppController.IsGameOver) 
			{
				if (startTime < 0.8f)
				{
					// Here the factor is applied before it grows, so the first frame draws the
					// token exactly on its current square; PlayerAi grows it first.
					transform.position = new Vector3 (Mathf.Lerp (index [currentIndex].transform.position.x, index [currentIndex+1].transform.position.x, startTime),
						Mathf.Lerp (index [currentIndex].transform.position.y, index [currentIndex+1].transform.position.y, startTime), 0);
					startTime += 0.03f;
				}
				else
				{
					transform.position = (index [currentIndex+1].transform.position);
					currentIndex=currentIndex +1;

					// Index 99 is square 100: the player wins, the dice animation is hidden and
					// _isDialogue blocks further clicks.
					if (currentIndex >= 99) 
					{
						DiceAnim.SetActive (false);
                        AppController.IsGameOver = true;
						AppController._isDialogue=true;
					}
					startTime = 0;
				}
			} 
			else 
			{
				// Walk done. The turn is marked as the computer's and lateCall is queued for one
				// second later; the special squares below cancel that call and queue their own
				// when their move ends.
				startTime = 0;
				AppController.isdiceSelected = false;
                AppController.IsTurnOfAi = true;
				Invoke ("lateCall",1);
				isSame = true;
				gameObject.GetComponent<Animator>().enabled=false;
				glowP1.SetActive (false);
				glowP2.SetActive (true);



				// Star squares give a bonus of 1 to 6 through FoundStar; returning here skips the
				// ladder and snake checks until the bonus walk ends.
				if (itemIndex == 9 || itemIndex == 20 || itemIndex == 23 || itemIndex == 31 || itemIndex == 61 || itemIndex == 67 || itemIndex == 86 || itemIndex == 94) 
				{
					FoundStar ();
					return;
				}

				//LADDERS
				if (itemIndex == 3) 
				{
					// Squares 3, 7, 13, 21, 29, 48, 54, 60, 75 and 82 start a ladder: counter
					// restarts and the square's object receives laddersFunc, and the climb then
					// runs while AppController.isLAdder1 is set.
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					index [itemIndex-1].SendMessage ("laddersFunc");
					CancelInvoke ();

				}
				if (itemIndex == 7) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					index [itemIndex-1].SendMessage ("laddersFunc");
					CancelInvoke ();

				}
				if (itemIndex == 13) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("laddersFunc");

				}
				if (itemIndex == 21) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("laddersFunc");

				}
				if (itemIndex == 29) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("laddersFunc");

				}
				if (itemIndex == 48) 
				{

					counter = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("laddersFunc");

				}

				if (itemIndex == 54) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("laddersFunc");
				}
				if (itemIndex == 60) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("laddersFunc");
				}
				if (itemIndex == 75) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("laddersFunc");

				}
				if (itemIndex == 82) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counter = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("laddersFunc");
				}


				//SNAKES
				if (itemIndex == 17) 
				{
					// Snake squares reset the waypoint counter and send SnakesManager to the
					// square's object; the slide runs while AppController.snakePos is set.
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("SnakesManager");
				}

				if (itemIndex == 30) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();

					index [itemIndex-1].SendMessage ("SnakesManager");
				}
				if (itemIndex == 38) 
				{
					counterSnake = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("SnakesManager");
				}
				if (itemIndex == 84) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("SnakesManager");
				}

				if (itemIndex == 51) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("SnakesManager");
				}
				if (itemIndex == 73) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("SnakesManager");
				}
				if (itemIndex == 58) 
				{
					counterSnake = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("SnakesManager");
				}
				if (itemIndex == 89) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("SnakesManager");
				}
				if (itemIndex == 93) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("SnakesManager");
				}
				if (itemIndex == 96) 
				{
					gameObject.GetComponent<Animator>().enabled=true;
					counterSnake = 0;
					CancelInvoke ();
					index [itemIndex-1].SendMessage ("SnakesManager");
				}
				// Only an exact landing on square 50 shows the rate-us dialogue, and only while
				// the saved RateUs value is 0.
				if (itemIndex==50&&PlayerPrefs.GetInt("RateUs")==0)  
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
		// bonus is 1 to 6 and picks allBoosters[bonus - 1], so six boosters must be assigned.
		int bonus=Random.Range(1,7);
		GameObject booster = Instantiate(allBoosters[bonus-1],transform.position,Quaternion.identity);
		Destroy (booster,1.5f);
		itemIndex = itemIndex + bonus;
		// CancelInvoke above drops the queued lateCall; after 1.5 s the walk restarts toward the
		// new target.
		Invoke ("CreateMovementAfterMovement", 1.5f);
	}
	void CreateMovementAfterMovement()
	{
		AppController.isdiceSelected = true;
	}
	public void lateCall()
	{
		// A pending circle click clears the computer token's sprite and fires its Circle trigger
		// instead of next; the flag is used up here.
		if (AppController.hasCLickedCircle) 
		{
			AiPlayer.GetComponent<SpriteRenderer> ().sprite = null;
			AiPlayer.GetComponent<Animator> ().SetTrigger ("Circle");
			AppController.hasCLickedCircle = false;
		} 
		else 
		{
			AiPlayer.GetComponent<Animator>().SetTrigger ("next");
		}

		glowP1.SetActive (false);
		glowP2.SetActive (true);
	}
	public void Position()
	{
		// Shift applied when both tokens share a square; the next move overwrites it.
		gameObject.transform.position = new Vector3 (gameObject.transform.position.x, (gameObject.transform.position.y + 0.3f), gameObject.transform.position.z);

	}
}
