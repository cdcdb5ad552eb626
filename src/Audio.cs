using UnityEngine;

public class Audio : MonoBehaviour 
{

	// Use this for initialization
	void Awake()
	{
		
		// Destroying GamePlayM and clearing AudioBegin lets a SoundInit start music again.
		GameObject bgBit = GameObject.Find ("GamePlayM");

		if (bgBit)
		{
			SoundInit.AudioBegin = false;
			Destroy (bgBit);
		}
			

	}

	void Start()
	{
		
	}


	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
