using UnityEngine;

public class Player1Name : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The name is copied from the Text every frame, so AppController always holds the current
		// field value.
		AppController.player1Name = GetComponent<UnityEngine.UI.Text> ().text;
		Debug.Log(AppController.player1Name);
	}
}
