using UnityEngine;

public class DiceAnimFor2 : MonoBehaviour 
{
	public GameObject diceAnim;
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
			gameObject.GetComponent<Animator> ().enabled = true;
		}
	}

	// CALLED BY ANIMATION
	void anim()
	{
		// Hides itself first, then the dice animation and finger take over.
		gameObject.SetActive(false);
		diceAnim.SetActive (true);
		finger.SetActive (true);


	}
}
