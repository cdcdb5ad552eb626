using UnityEngine;

public class ClaimPrize : MonoBehaviour 
{
	public GameObject circleParent;
	public GameObject finger;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Utility.isClicked_2D (GetComponent<Collider2D> ()))
		{
			// Sets isdiceSelected, which keeps openCircle from opening, and hides the finger and
			// circle.
			AppController.isdiceSelected = true;
			finger.SetActive (false);
			circleParent.SetActive (false);
		}
	}
}
