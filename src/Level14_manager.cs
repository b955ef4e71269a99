/*
 * Finishes level 14 five real-time seconds after the key is picked and the main door is open.
 * Picking the key also switches the baby audio once, enabling the second AudioSource and disabling
 * the first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level14_manager : MonoBehaviour
{
    [SerializeField] Game_controller Game_controls;
    [SerializeField] Neighbour_controller Neighbour_controls;
    [SerializeField] Searching_forPlayer Player_search;
    [SerializeField] AudioSource[] Baby_SoundEffects;
    [SerializeField] AudioSource Baby_Laughing;


    bool Call_Once;
    bool Only_OnePicked;
    bool CalledOnce;
    // Start is called before the first frame update
    void Start()
    {
        // Start overwrites the serialized array with this object's own AudioSources. Fewer than
        // two sources throws at the next line.
        Baby_SoundEffects = GetComponents<AudioSource>();
        Baby_Laughing = Baby_SoundEffects[1];
    }

    // Update is called once per frame
    void Update()
    {

        if (Game_controls.Key_Picked && Game_controls.Main_doorOpened)
        {
            if (!Call_Once)
            {
                StartCoroutine(Quick_Finish());
                Call_Once = true;
            }

        }

        // This check is separate from the finish condition, so the laugh switch happens as soon as
        // the key is picked, door or not.
        if (Game_controls.Key_Picked)
        {
            if (!CalledOnce)
            {
                Baby_Laughing.enabled = true;
                Baby_SoundEffects[0].enabled = false;
                CalledOnce = true;
            }
        }

    }

    IEnumerator Quick_Finish()
    {
        yield return new WaitForSecondsRealtime(5);
        Game_controls.MissionAccomplished = true;
    }
}
