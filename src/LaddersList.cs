/*
 * Loads the path for a board cell into AppController when a token lands on that cell and sends it
 * a message. laddersFunc and ladder both fill currentLadder with cell indices and differ only in
 * which flag they raise. SnakesManager and SnakesManagerAi fill currentSnake with world waypoints
 * and raise snakePos or snakePosAi. Each call first replaces the list, so a new path never appends
 * to an old one.
 */
using UnityEngine;
using System.Collections;

public class LaddersList : MonoBehaviour {

	public int[] laddersIndex;
	public Vector3[] snakes;
	public int lastSnakeIndex;
	public int lastLadderIndex;


	// Use this for initialization
	void Start () {
		// Both lists start empty, so a token that reads them before any cell has loaded a path
		// finds nothing to follow.
		AppController.currentLadder = new ArrayList ();
		AppController.currentSnake = new ArrayList ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void laddersFunc()
	{
		AppController.currentLadder = new ArrayList ();
		AppController.isLAdder1 = true;
		AppController.isladder2 = false;
		// AfterLadder is set before the list is filled, but the token reads only currentLadder;
		// lastLadderIndex is not used by the climb code.
		AppController.AfterLadder = lastLadderIndex;
		for (int i = 0; i < laddersIndex.Length; i++) {
			AppController.currentLadder.Add(laddersIndex [i]);
		}
	}

	public void ladder()
	{
		AppController.currentLadder = new ArrayList ();
		AppController.isladder2 = true;
		AppController.isLAdder1 = false;
		AppController.AfterLadder = lastLadderIndex;
		for (int i = 0; i < laddersIndex.Length; i++) {
			AppController.currentLadder.Add(laddersIndex [i]);
		}
	}

	public void SnakesManager(){
		AppController.currentSnake = new ArrayList ();
		AppController.snakePos = true;
		AppController.isLAdder1 = false;
		AppController.snakePosAi = false;
		// The sliding token reads AfterSnake as its target count and sets its own cell index to
		// one less.
		AppController.AfterSnake = lastSnakeIndex;
		for (int i = 0; i < snakes.Length; i++) {
			AppController.currentSnake.Add(snakes [i]);
		}
	}

	public void SnakesManagerAi(){
		AppController.currentSnake = new ArrayList ();
		AppController.snakePosAi = true;
		AppController.isLAdder1 = false;
		AppController.snakePos = false;
		AppController.AfterSnake = lastSnakeIndex;
		for (int i = 0; i < snakes.Length; i++) {
			AppController.currentSnake.Add(snakes [i]);
		}
	}

}
