using UnityEngine;

public class StopCircle : MonoBehaviour
{
	public GameObject eclipseAnimator;
	public FindNumber indicator;
	public GameObject claimButton;
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Utility.isClicked_2D (GetComponent<Collider2D> ()))
		{
			// Freeze the wheel before NumberCollided reads the overlap, so the result matches what
			// is on screen.
			eclipseAnimator.GetComponent<Animator> ().enabled = false;
			indicator.NumberCollided ();
			claimButton.SetActive (true);
			gameObject.SetActive (false);
		}
	}
}
