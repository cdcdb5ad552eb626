using UnityEngine;



public class PauseBtn : MonoBehaviour {

	public GameObject pauseUi;
	/// <summary>
	/// While this button is active, a click does not open the pause UI, because _isDialogue is
	/// true. The flag is cleared only by OnDisable.
	/// </summary>
	void OnEnable ()
	{
		AppController._isDialogue=true;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Utility.isClicked_2D (GetComponent<Collider2D> ())) {
			if(AppController._isDialogue==false)
			{
				pauseUi.SetActive(true);
			}
		}
	}

	void OnDisable ()
	{
		AppController._isDialogue = false;
	}
	
}
