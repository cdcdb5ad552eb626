using UnityEngine;

public class FaceBookLink : MonoBehaviour {


	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Utility.isClicked_2D (GetComponent<Collider2D> ()))
		{
			Clicked ();
		}
		
	}



	/// <summary>
	/// Public so a UI button can call it as well as the collider click.
	/// </summary>
	public void Clicked()
	{

		Application.OpenURL ("https://www.facebook.com/sampledevpage");
	}

}
