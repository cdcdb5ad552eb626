/*
 * Lets the player open the circle scene once circleCounter reaches 10 and no dice, snake, ladder,
 * dialogue or AI turn is in progress, and animates the button while the counter and game state
 * allow it.
 */
using UnityEngine;

public class openCircle : MonoBehaviour 
{
	public GameObject circleScene;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Utility.isClicked_2D (GetComponent<Collider2D> ())
			&& AppController.circleCounter >= 10
		    && !AppController._isDialogue
		    && AppController.isAiDice == false
		    && AppController.isdiceSelected == false
		    && AppController.snakePosAi == false
		    && AppController.snakePos == false
		    && AppController.isLAdder1 == false
		    && AppController.isladder2 == false
		    && AppController.IsTurnOfAi == false) 
		{
			AppController.hasCLickedCircle = true;
			// Resetting the counter means another 10 are needed before the next opening.
			AppController.circleCounter = 0;
			circleScene.SetActive (true);
		}
		if (AppController.circleCounter >= 10
		    && AppController.IsTurnOfAi == false
		    && AppController.isAiDice == false
		    && AppController.isdiceSelected == false
		    && AppController.snakePosAi == false
		    && AppController.snakePos == false
		    && AppController.isLAdder1 == false
		    && AppController.isladder2 == false) 
		{
			// Animates and hides the first child while the circle can be opened; otherwise the
			// reverse.
			GetComponent<Animator> ().enabled = true;

			transform.GetChild (0).gameObject.SetActive (false);

		} else 
		{
			GetComponent<Animator> ().enabled = false;
			transform.GetChild (0).gameObject.SetActive (true);
		}


	}
}
