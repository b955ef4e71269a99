/*
 * Scripts level 4. The level is won by hitting the neighbour while unseen. Player searches are
 * requested at five alternating points along the neighbour's path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level4_manager : MonoBehaviour
{
    [SerializeField] Neighbour_controller Neighbour_controls;
    [SerializeField] Searching_forPlayer Player_search;
    [SerializeField] Level_cleared Level_clears;
    [SerializeField] Game_controller Game_controls;

    [SerializeField] bool CalledOnce =  true;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Hitting the neighbour wins only while the player is not spotted.
        if (Neighbour_controls.Neighbour_Hitted && !Player_search.Spotted)
        {
            // Set on every frame the condition holds. Level_cleared latches its own response, so
            // repeats are harmless there.
            Game_controls.MissionAccomplished = true;
        }

        // CalledOnce starts true, so the offset-6 and offset-29 checkpoints can fire first. The
        // offset-11 and offset-23 ones wait until one of those has cleared it. Each match flips
        // the flag, so a waypoint held for many frames fires once.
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

    }
     
    /// <summary>
    /// Requests a search after 3 real-time seconds.
    /// </summary>
    IEnumerator Quick_search()
    {
        yield return new WaitForSecondsRealtime(3);
        Player_search.ShouldSearchfor_palyer = true;
    }
}
