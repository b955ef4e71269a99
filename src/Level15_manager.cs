/*
 * Makes level 15 need more than one key. The first key pick is consumed: Key_Picked is reset and
 * the closed door is shown. Only a later pick, with Numberof_KeysPicked above 1 and the main door
 * open, starts two parallel 5-second coroutines. One finishes the level; the other swaps in the
 * closed-again door and enables this object's AudioSource.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level15_manager : MonoBehaviour
{
    [SerializeField] Game_controller Game_controls;
    [SerializeField] Neighbour_controller Neighbour_controls;
    [SerializeField] GameObject Door_Closed_Object;
    [SerializeField] GameObject Door_Open_Object;
    [SerializeField] GameObject Door_CloseAgainObject;

    [SerializeField] RuntimeAnimatorController Closing_MainDoor;
    [SerializeField] bool Call_Once;
    bool Only_OnePicked;
    bool CalledOnce;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // A door reported open before any key is counted is forced shut, once.
        if(Game_controls.Numberof_KeysPicked == 0 && Game_controls.Main_doorOpened)
        {

            if (!Only_OnePicked)
            {
                Game_controls.Main_doorOpened = false;
                Only_OnePicked = true;
            }
        }

        // Call_Once is serialized, so setting it true in the inspector skips the consume step. The
        // first Key_Picked would then go straight to the finish branch if the other conditions
        // hold.
        if(Game_controls.Key_Picked && Game_controls.Numberof_KeysPicked <= 1)
        {
            if (!Call_Once)
            {
                Game_controls.Key_Picked = false;
                Door_Closed_Object.SetActive(true);
                Door_Open_Object.SetActive(false);
                Call_Once = true;
            }

        }
        else if (Game_controls.Key_Picked && Game_controls.Numberof_KeysPicked > 1 && Game_controls.Main_doorOpened)
        {
            if (!CalledOnce)
            {
                StartCoroutine(Quick_Finish());
                StartCoroutine(Close_The_MaindoorOneFinalTime());
                CalledOnce = true;
            }

        }

    }

    IEnumerator Quick_Finish()
    {
        yield return new WaitForSecondsRealtime(5);
        Game_controls.MissionAccomplished = true;

    }

    /// <summary>
    /// Runs alongside Quick_Finish; both wait the same 5 real-time seconds.
    /// </summary>
    IEnumerator Close_The_MaindoorOneFinalTime()
    {
        yield return new WaitForSecondsRealtime(5);
        Door_CloseAgainObject.gameObject.SetActive(true);
        Door_Open_Object.SetActive(false);
        Door_Closed_Object.SetActive(false);
        // GetComponent returns the first AudioSource on this object.
        GetComponent<AudioSource>().enabled = true;

    }
}
