using UnityEngine;

public class OnWinSound : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// The sound plays each time the object becomes active, which happens when the win or lose
	/// dialog is shown. It does not play while music is turned off.
	/// </summary>
	void OnEnable () {
	
		if (AppController.isMusic) {
			if (GetComponent<AudioSource>().isPlaying==false) {
				GetComponent<AudioSource>().Play();
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
