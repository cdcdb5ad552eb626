using UnityEngine;

public class Player2Name : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// The name is copied from the Text every frame, so NullNameCheck sees edits at once.
		AppController.player2Name = GetComponent<UnityEngine.UI.Text> ().text;
		Debug.Log( AppController.player2Name);
	}
}
