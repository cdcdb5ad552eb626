using UnityEngine;

public class BoolTrue : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	/// <summary>
	/// _isDialogue follows this object's active state; openCircle ignores clicks while it is true.
	/// </summary>
	void OnEnable()
	{
		AppController._isDialogue = true;
	}

	void OnDisable()
	{
		AppController._isDialogue = false;
	}


}
