/*
 * Runs the dice. A click starts the roll animation and disables the collider, and it is accepted
 * only while no dialogue, walk, ladder or snake move is active. randmNum and randmNum1 then draw a
 * face for the human and the computer player, raise the matching static square and start that
 * token's walk. If the roll would go past 100, they pass the turn on instead.
 */
using UnityEngine;

public class RandomMove : MonoBehaviour
{
	public Sprite[] diceImg;
	public GameObject finger;

	void Start()
	{
		GetComponent<SpriteRenderer> ().sprite = null;
	}

	void Update()
	{
		
		if (Utility.isClicked_2D (GetComponent<Collider2D>()) && !AppController._isDialogue && !AppController.isAiDice && !AppController.isdiceSelected 
			&& !AppController.snakePosAi && !AppController.snakePos && !AppController.isLAdder1 && !AppController.isladder2) 
		{
			
			GetComponent<Animator>().SetTrigger ("new");
			GetComponent<Collider2D> ().enabled = false;
			finger.SetActive (false);
		} 




	}


	public void randmNum()
	{
		finger.SetActive (false);
		// diceNum runs from 0 to Length - 1 and picks the face, and the roll is diceNum + 1. With
		// itemIndex 97 and diceNum 4 the total of 102 is over 100, so no move is made and Fun
		// hands the turn on after one second.
		int diceNum = Random.Range (0, diceImg.Length);
		gameObject.GetComponent<SpriteRenderer> ().sprite = diceImg [diceNum];
		if ((PlayerMovement.itemIndex + 1 + diceNum) <= 100) 
		{
			PlayerMovement.itemIndex = PlayerMovement.itemIndex + 1 + diceNum;
			AppController.circleCounter = AppController.circleCounter + diceNum+1;
			Debug.Log (AppController.circleCounter);
			AppController.isdiceSelected = true;

		} 
		else 
		{
			Invoke ("Fun",1);
		}

	}
	void Fun()
	{
		AppController.isdiceSelected = false;
		GameObject.Find ("MainPlayer").GetComponent<PlayerMovement>().lateCall ();
		Debug.Log ("robin sloved");
	}
	void AnimLayerUp()
	{
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 2;
	}
	void AnimLayerDown()
	{
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = 0;
	}
	public void randmNum1()
	{
		int diceNum = Random.Range (0, diceImg.Length);
		GetComponent<Animator>().SetTrigger ("move");
		gameObject.GetComponent<SpriteRenderer> ().sprite = diceImg [diceNum];
		// The computer's roll follows the same rule; an overshoot leaves itemindexAi unchanged and
		// Fun2 gives the turn back after one second.
		if ((PlayerAi.itemindexAi+ 1 + diceNum) <= 100) 
		{
			PlayerAi.itemindexAi= PlayerAi.itemindexAi+ 1 + diceNum;
			AppController.isAiDice = true;
		} 
		else 
		{
			Invoke ("Fun2",1);
		}
	}
	void Fun2()
	{
		AppController.isAiDice = false;
		GameObject.Find ("playerAI").GetComponent<PlayerAi>().FunForDice ();
		Debug.Log ("robin solved 1");
	}
	void soundP1()
	{
		if (AppController.isMusic && !GetComponent<AudioSource> ().isPlaying) 
		{
			GetComponent<AudioSource> ().Play ();

		}
	}

}
