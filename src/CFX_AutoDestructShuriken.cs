/*
 * Checks the attached particle system twice a second and, once no particles remain, disables or
 * destroys the object.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    /// <summary>
    /// When set, the object is only disabled; enabling it again restarts the check.
    /// </summary>
    public bool OnlyDeactivate;
    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        ParticleSystem ps = GetComponent<ParticleSystem>();

        while (ps != null)
        {
            yield return new WaitForSeconds(0.5f);

            if (ps.IsAlive(true) == false)
            {
                if (OnlyDeactivate)
                    gameObject.SetActive(false);
                else
                    GameObject.Destroy(gameObject);
                break;
            }
        }
    }
}
