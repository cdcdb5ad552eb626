using UnityEngine;

public class NullNameCheck : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The sprite is only switched on here and never switched off, so once a name is empty it
		// stays visible.
		if (AppController.player1Name == string.Empty) {
			GetComponent<SpriteRenderer>().enabled = true;
		}
		if (AppController.player2Name == string.Empty) {
			GetComponent<SpriteRenderer>().enabled = true;
		}
	}
}
