/*
 * Runs level 12 each frame. It requests player searches at set points on the neighbour's path, and
 * decides the outcome from three Game_controller flags. Nothing is decided while Time_Based is
 * true. Once it is false, the first matching case starts either the 3-second finish or
 * Level_failed.MissionFailed(3), and a shared latch blocks any later case.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level12_manager : MonoBehaviour
{
    [SerializeField] Game_controller Game_controls;
    [SerializeField] Neighbour_controller Neighbour_controls;
    [SerializeField] Searching_forPlayer Player_search;
    [SerializeField] Level_failed Level_Fails;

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
        // Each checkpoint fires only when CalledOnce holds the value the previous one left, then
        // flips it. A count that stays on one waypoint for many frames therefore fires once. With
        // a 30-point path the checkpoints are counts 24, 19, 12, 7 and 1. Because CalledOnce
        // starts false, the checkpoints at offsets 29 and 6 cannot fire until an offset 23 or 11
        // match has set it true.
        if(Neighbour_controls.Count_Length == Neighbour_controls.Neighbour_Path.Length - 6)
        {
            if (CalledOnce == true)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = false;
            }
        }
        else if (Neighbour_controls.Count_Length == Neighbour_controls.Neighbour_Path.Length - 11 )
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

        // Success needs both Eated_Food and Key_Picked. The other three combinations fail after 3
        // seconds. Call_Once is shared by all four branches, so whichever outcome is reached first
        // is final.
        if(Game_controls.Eated_Food == true && Game_controls.Time_Based == false && Game_controls.Key_Picked == true)
        {
            if (!Call_Once)
            {
                StartCoroutine(Quick_Finish());
                Call_Once = true;
            }

        }
        else if(Game_controls.Eated_Food == false && Game_controls.Time_Based == false && Game_controls.Key_Picked == false)
        {
            if (!Call_Once)
            {
                StartCoroutine(Level_Fails.MissionFailed(3));
                Call_Once = true;
            }
        }  
        else if (Game_controls.Eated_Food == true && Game_controls.Time_Based == false && Game_controls.Key_Picked == false)
        {
            if (!Call_Once)
            {
                StartCoroutine(Level_Fails.MissionFailed(3));
                Call_Once = true;
            }
        }

        else if(Game_controls.Eated_Food == false && Game_controls.Time_Based == false && Game_controls.Key_Picked == true)
        {
            if (!Call_Once)
            {
                StartCoroutine(Level_Fails.MissionFailed(3));
                Call_Once = true;
            }
        }
       

    }

    IEnumerator Quick_Finish()
    {
        yield return new WaitForSecondsRealtime(3);
        Game_controls.MissionAccomplished = true;
    }
}
