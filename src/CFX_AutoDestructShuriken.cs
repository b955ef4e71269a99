/*
 * Polls the attached particle system every half second once enabled, and when neither it nor its
 * children have live particles, deactivates or destroys the object.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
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
            if (!ps.IsAlive(true))
            {
                // Deactivation keeps the object, and enabling it again restarts the polling.
                if (OnlyDeactivate)
                    gameObject.SetActive(false);
                else
                    Destroy(gameObject);
                break;
            }
        }
    }
}
