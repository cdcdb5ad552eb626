/*
 * Keeps emission off on all child particle systems for one frame after enabling, then resumes and
 * plays them.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
    ParticleSystem[] systems;
    
	void OnEnable()
	{
		systems = GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem ps in systems)
            ps.enableEmission = false;

        StartCoroutine("WaitFrame");
	}

    IEnumerator WaitFrame()
    {
        // Resumes on the next frame.
        yield return null;
        foreach (ParticleSystem ps in systems)
        {
            ps.enableEmission = true;

            ps.Play(true);
        }
    }
}
