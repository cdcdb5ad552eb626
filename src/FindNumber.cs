using UnityEngine;

public class FindNumber : MonoBehaviour
{

	public GameObject[] allNumbers;
	public GameObject centerObj;
	public GameObject claimBtn;
	public GameObject stpBtn;
	public GameObject bigCircle;
	void OnEnable () 
	{
		bigCircle.GetComponent<Animator> ().enabled = true;
		claimBtn.SetActive (false);
		stpBtn.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}



	public void NumberCollided()
	{
		for (int i = 0; i < allNumbers.Length; i++) 
		{

			// The first overlapping number wins. If none overlaps, the center sprite and position
			// stay unchanged.
			if (GetComponent<Collider2D> ().bounds.Intersects (allNumbers [i].GetComponent<Collider2D> ().bounds)) {
				centerObj.GetComponent<SpriteRenderer> ().sprite = allNumbers [i].GetComponent<SpriteRenderer> ().sprite;
				centerObj.GetComponent<SpriteRenderer> ().enabled = true;

				// Slot i advances i + 1. The move is dropped when it would pass 100, as a dice
				// roll's is: from index 95, slot 4 goes to 100 and slot 5 is skipped.
				if (PlayerMovement.itemIndex + (i + 1) <= 100) {
					PlayerMovement.itemIndex = PlayerMovement.itemIndex + 1 + i;
				}

				break;
			}
		}

	}
}
