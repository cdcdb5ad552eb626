using UnityEngine;

public class Audio : MonoBehaviour 
{

	// Use this for initialization
	void Awake()
	{
		
		// Destroying GamePlayM and clearing AudioBegin lets a SoundInit start music again.
		GameObject gamePlayMusic = GameObject.Find ("GamePlayM");

		if (gamePlayMusic)
		{
			SoundInit.AudioBegin = false;
			Destroy (gamePlayMusic);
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
