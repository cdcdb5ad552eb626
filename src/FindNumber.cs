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

				// Slot i advances i + 1. The move is dropped when new index + 1 would pass 100:
				// from index 95, slot 3 goes to 99 and slot 4 is skipped.
				if (PlayerMovement.itemIndex + 1 + (i + 1) <= 100) {
					PlayerMovement.itemIndex = PlayerMovement.itemIndex + 1 + i;
				}

				break;
			}
		}

	}
}
