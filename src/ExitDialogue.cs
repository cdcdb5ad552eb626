using UnityEngine;

public class ExitDialogue : MonoBehaviour 
{
	public GameObject dialogue;

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Utility.isClicked_2D (GetComponent<Collider2D> ()))
	        {
			// Only deactivates the dialog, so it can be shown again later.
			dialogue.SetActive(false);
		}
		
	}

}
