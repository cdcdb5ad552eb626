/*
 * Moves the second token in the same way as Player1. A roll walk is gated by isDiceforP1, climbs
 * run on isLAdder1, and slides run on snakePos; star bonuses work as in Player1. Reaching cell 99
 * raises IsGameOver, which shows winDialogue. currentIndex is the cell the token stands on, and
 * itemIndex is its target, one above that index. Unlike Player1, the end-of-move turn indicators
 * switch through a 0.5 s Invoke of lateCall rather than at once.
 */
using UnityEngine;
using System;

public class Player2 : MonoBehaviour {

	public GameObject [] index;
	public GameObject[] allBoosters;
	/// <summary>
	/// Static and never reset in Start, so the win tally survives reloads of the scene.
	/// </summary>
	public static int ScoreP2;
	public UnityEngine.UI.Text ScoreText;
	bool israteUsTrue;
	public GameObject rateusDilaogue;
	static int currentIndex;

	/// <summary>
	/// Public and static so that Player1 can compare targets for the shared-cell offset.
	/// </summary>
	public static int itemIndex;
	bool firsttime;
	float startTime;
	public GameObject diceRoll;
	public Animator AiPlayer;


	float speed;
	public GameObject numberings;
	int counter;
	int counterSnake;


	public GameObject winDialogue;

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
		AppController.isLAdder1 = false;
		currentIndex = 0;
		itemIndex = 0;
		// Cells are rebuilt from the children of numberings, replacing any Inspector value of
		// index.
		index = new GameObject[numberings.transform.childCount];
		for (int i = 0; i < numberings.transform.childCount; i++) {
			index [i] = numberings.transform.GetChild (i).gameObject;
		}
	}



	void Update () {

		// The walk raises this flag at cell 99, and clearing it here keeps the dialogue and the
		// score step to once.
		if (AppController.IsGameOver) {
			winDialogue.SetActive(true);
			ScoreP2++;
			AppController.IsGameOver=false;
		}

		// A shared target lifts this token 0.3 units, the opposite of Player1's drop, so both
		// tokens stay visible.
		if (itemIndex == Player1.itemindexAi) {
			if(isSame)
			{
				Position();
				isSame = false;}
		}

		//ladder
		if (AppController.isLAdder1) {
			GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("stair");
			GetComponent<AudioSource>().playOnAwake = false;
			GetComponent<AudioSource>().loop = false;
			
			if (AppController.isMusic) {
				if (GetComponent<AudioSource>().isPlaying==false) {
					GetComponent<AudioSource>().Play();
				}
			}
			// Eases toward each ladder cell by lerping from the current position, with speed
			// growing 0.03 a frame, and snaps to the cell once speed reaches 0.8.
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

					currentIndex = square;
					// itemIndex becomes square+1 right away, so unlike Player1 there is no +2 after the
					// climb.
					itemIndex = square+1;
					counter++;
					Debug.Log("indexNumP2:"+ currentIndex);
					gameObject.GetComponent<Animator>().enabled=false;
				}
			}

			else {
				// This climb raises AfterLadderMoveP1, while Player1's climb raises
				// AfterLadderMoveP2.
				AppController.AfterLadderMoveP1 = true;
				AppController.isLAdder1 = false;
				GetComponent<AudioSource>().Stop();
			}
		}

		if (AppController.snakePos) {
			GetComponent<AudioSource>().clip = Resources.Load<AudioClip>("snake");
			GetComponent<AudioSource>().playOnAwake = false;
			GetComponent<AudioSource>().loop = false;
			
			if (AppController.isMusic) {
				if (GetComponent<AudioSource>().isPlaying==false) {
					GetComponent<AudioSource>().Play();
				}
			}

			if (counterSnake < AppController.currentSnake.Count) {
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
					// Leaves currentIndex one below itemIndex, so no walk steps remain after the
					// slide.
					currentIndex = AppController.AfterSnake-1;
					itemIndex = AppController.AfterSnake;
					counterSnake++;
					gameObject.GetComponent<Animator>().enabled=false;
				}
			}
			else{
				AppController.snakePos = false;
				GetComponent<AudioSource>().Stop();
			}
		}

		if (AppController.isDiceforP1) {
			gameObject.GetComponent<Animator> ().enabled = true;
			gameObject.GetComponent<SpriteRenderer>().enabled = true;
			// The lerp uses startTime before adding 0.03, so the first frame of each step stays on
			// the start cell.
			if (currentIndex < itemIndex - 1 && !AppController.IsGameOver) {
				if (startTime<0.8f)
				{
					transform.position = new Vector3 (Mathf.Lerp (index[currentIndex].transform.position.x, index[currentIndex + 1].transform.position.x, startTime), Mathf.Lerp (index[currentIndex].transform.position.y, index[currentIndex + 1].transform.position.y, startTime), 0);
					startTime += 0.03f;
				}
				else
				{
					transform.position = index[currentIndex+1].transform.position;
					currentIndex++;
					// Reaching cell index 99 also hides DiceAnimP1 before the game-over flags are
					// raised.
					if(currentIndex >=99)
					{
						DiceAnimP1.SetActive(false);
						AppController.IsGameOver = true;
						AppController._isDialogue=true;

					}
					startTime = 0;
				}
			}

			else{
				startTime = 0;	
				AppController.isDiceforP1 = false;
				gameObject.GetComponent<Animator> ().enabled = false;
				// The indicators switch 0.5 s later. On a star cell, FoundStar's CancelInvoke
				// drops this call, and it is queued again when the bonus walk ends.
				Invoke("lateCall", 0.5f);
				isSame = true;
				player1Scale.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
				player2Scale.transform.localScale = new Vector3(1.1f,1.1f,0);
				glowP1.SetActive(false);
				glowP2.SetActive(true);

				// The return skips the ladder, snake and rate checks; they run when the bonus walk
				// ends.
				if (itemIndex == 9 || itemIndex == 20 || itemIndex == 23 || itemIndex == 31 || itemIndex == 61 || itemIndex == 67 || itemIndex == 86 || itemIndex == 94) {
					FoundStar();
					return;
				}
				//ladder
				if (itemIndex == 3) {
					gameObject.GetComponent<Animator>().enabled=true;

					// counter is cleared before the cell's laddersFunc loads currentLadder and
					// raises isLAdder1, so the climb starts next frame at the first entry.
					counter = 0;
					index[itemIndex -1].SendMessage ("laddersFunc");

				}
				if (itemIndex == 7) {
					gameObject.GetComponent<Animator>().enabled=true;

					counter = 0;
					index[itemIndex -1].SendMessage ("laddersFunc");
				
				}
				if (itemIndex == 13) {
					gameObject.GetComponent<Animator>().enabled=true;

					counter = 0;
					index[itemIndex -1].SendMessage ("laddersFunc");
				
				}
				if (itemIndex == 21) {
					gameObject.GetComponent<Animator>().enabled=true;

					counter = 0;
					index[itemIndex -1].SendMessage ("laddersFunc");
				
				}
				if (itemIndex == 29) {
					gameObject.GetComponent<Animator>().enabled=true;

					counter = 0;
					index[itemIndex -1].SendMessage ("laddersFunc");
				
				}
				if (itemIndex == 48) {

					counter = 0;
					index[itemIndex -1].SendMessage ("laddersFunc");
				
				}
				if (itemIndex == 54) {
					gameObject.GetComponent<Animator>().enabled=true;

					counter = 0;
					index[itemIndex -1].SendMessage ("laddersFunc");
				
				}

				if (itemIndex == 60) {
					gameObject.GetComponent<Animator>().enabled=true;

					counter = 0;
					index[itemIndex -1].SendMessage ("laddersFunc");
				
				}

				if (itemIndex == 75) {
					gameObject.GetComponent<Animator>().enabled=true;

					counter = 0;
					index[itemIndex -1].SendMessage ("laddersFunc");
				
				}

				if (itemIndex == 82) {
					gameObject.GetComponent<Animator>().enabled=true;

					counter = 0;
					index[itemIndex -1].SendMessage ("laddersFunc");
				
				}

				//snake
				if (itemIndex == 17) {
					gameObject.GetComponent<Animator>().enabled=true;

					// SnakesManager fills currentSnake and raises snakePos for the slide block
					// above.
					counterSnake = 0;
					index[itemIndex -1].SendMessage ("SnakesManager");
				}

				if (itemIndex == 30) {
					gameObject.GetComponent<Animator>().enabled=true;

					counterSnake = 0;
					index[itemIndex -1].SendMessage ("SnakesManager");
				}
			
				if (itemIndex == 38) {
					

					counterSnake = 0;
					index[itemIndex -1].SendMessage ("SnakesManager");
				}
			
				if (itemIndex == 84) {
					gameObject.GetComponent<Animator>().enabled=true;

					counterSnake = 0;
					index[itemIndex -1].SendMessage ("SnakesManager");
				}
				
					if (itemIndex == 51) {
					gameObject.GetComponent<Animator>().enabled=true;

					counterSnake = 0;
					index[itemIndex -1].SendMessage ("SnakesManager");
				}
				
					if (itemIndex == 73) {
					gameObject.GetComponent<Animator>().enabled=true;

					counterSnake = 0;
					index[itemIndex -1].SendMessage ("SnakesManager");
				}
				
				if (itemIndex == 58) {
					

					counterSnake = 0;
					index[itemIndex -1].SendMessage ("SnakesManager");
				}
				
				if (itemIndex == 89) {
					gameObject.GetComponent<Animator>().enabled=true;

					counterSnake = 0;
					index[itemIndex -1].SendMessage ("SnakesManager");
				}
				
				if (itemIndex == 93) {
					gameObject.GetComponent<Animator>().enabled=true;

					counterSnake = 0;
					index[itemIndex -1].SendMessage ("SnakesManager");
				}
				
				if (itemIndex == 96) {
					gameObject.GetComponent<Animator>().enabled=true;

					counterSnake = 0;
					index[itemIndex -1].SendMessage ("SnakesManager");
				}
				// The RateUs prompt shows at most once per instance, and only while the RateUs
				// preference is 0.
				if(itemIndex >= 50)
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
		}

		}

	/// <summary>
	/// bonus is 1 to 6, since the int upper bound is excluded. CancelInvoke also drops a pending
	/// lateCall. For example, a star at 20 with bonus 1 gives 21, a ladder cell, so the climb runs
	/// after the walk.
	/// </summary>
	public void FoundStar()
	{
		CancelInvoke ();
		int bonus = UnityEngine.Random.Range (1, 7);
		GameObject booster = Instantiate (allBoosters [bonus - 1], transform.position, Quaternion.identity);
		Destroy (booster, 1.5f);
		itemIndex +=bonus;
		Invoke ("CreateMovementAfterMovement", 1.5f);
	}

	void CreateMovementAfterMovement()
	{
						AppController.isDiceforP1 = true;
	}


	/// <summary>
	/// Runs 0.5 s after a move ends: shows P1's dice and finger, hides P2's dice and moves the glow
	/// to glowP2.
	/// </summary>
	public void lateCall()
	{
		glowP1.SetActive(false);
		glowP2.SetActive(true);
		DiceAnimP1.SetActive(true);
		DiceAnimP2.SetActive(false);
		fingerAnim.SetActive(true);
	}
	public void Position()
	{
		gameObject.transform.position = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y+0.3f,gameObject.transform.position.z);
	}
}
