/*
 * Scripts level 6. Player searches are requested at five alternating points along the neighbour's
 * path. The level finishes 3 real-time seconds after two keys have been picked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level6_manager : MonoBehaviour
{
    [SerializeField] Game_controller Game_controls;
    [SerializeField] Neighbour_controller Neighbour_controls;
    [SerializeField] Searching_forPlayer Player_search;

    bool Call_Once;
    bool Only_OnePicked;
    bool CalledOnce;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // CalledOnce starts false, so the offset-6 and offset-29 checkpoints (which need true)
        // wait until an offset-11 or offset-23 match has set it. With a 30-point path the
        // checkpoints are counts 24, 19, 12, 7 and 1.
        if (Neighbour_controls.Count_Length == Neighbour_controls.Neighbour_Path.Length - 6)
        {
            if (CalledOnce == true)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = false;
            }
        }
        else if (Neighbour_controls.Count_Length == Neighbour_controls.Neighbour_Path.Length - 11)
        {
            if (CalledOnce == false)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = true;
            }
        }

        else if (Neighbour_controls.Count_Length == Neighbour_controls.Neighbour_Path.Length - 18)
        {
            if (CalledOnce == true)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = false;
            }
        }
        else if (Neighbour_controls.Count_Length == Neighbour_controls.Neighbour_Path.Length - 23)
        {
            if (CalledOnce == false)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = true;
            }
        }
        else if (Neighbour_controls.Count_Length == Neighbour_controls.Neighbour_Path.Length - 29 && CalledOnce)
        {
            Player_search.ShouldSearchfor_palyer = true;
            CalledOnce = false;
        }

        // Reaching two keys starts the finish once.
        if (Game_controls.Numberof_KeysPicked >= 2)
        {
            if (!Call_Once)
            {
                StartCoroutine(Quick_Finish());
                Call_Once = true;
            }

        }
        else if(Game_controls.Numberof_KeysPicked < 2 && Game_controls.Key_Picked)
        {
            if(Only_OnePicked == false)
            {
                Game_controls.Key_Picked = false;
                Only_OnePicked = true;
            }
        }
    }

    IEnumerator Quick_Finish()
    {
        yield return new WaitForSecondsRealtime(3);
        Game_controls.MissionAccomplished = true;

    }
}
