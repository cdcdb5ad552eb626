/*
 * Closes the rate-us dialogue while Escape is held and the dialogue is showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class IsRateUsOpened : MonoBehaviour
{
	public GameObject RateUsDialogue;
	// Use this for initialization
	void Start () 
	{
		
	}
	void Update ()
	{
		if (Input.GetKey(KeyCode.Escape) && RateUsDialogue.activeSelf)
		{
			RateUsDialogue.SetActive(false);
		}
	}
}
