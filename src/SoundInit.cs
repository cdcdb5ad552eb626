/*
 * Starts looping background music once and keeps its object alive across scene loads.
 */
using UnityEngine;

public class SoundInit : MonoBehaviour
{
	public AudioClip SoundClip;
	private AudioSource SoundSource;
	public static bool AudioBegin = false;

	void Awake()
	{
		if(AppController.isSound == true && AudioBegin == false)
		{
			DontDestroyOnLoad(this.gameObject);

			SoundSource = this.gameObject.AddComponent<AudioSource>();
			SoundSource.loop = true;
			SoundSource.clip = SoundClip;
			SoundSource.volume = 0.8f;
			SoundSource.Play();



			// The static flag stops a later instance from starting a second track; Audio clears
			// it.
			AudioBegin = true;
		}
	}


	void Start()
	{
		
	}



	void Update()
	{
		
	}
}
