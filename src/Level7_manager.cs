using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/* The neighbour searches for the player at fixed points of his path. Clear objective: throw 5 objects outside the house.
 */
public class Level7_manager : MonoBehaviour { 

    [SerializeField]   // Inspector control
    private Game_controller Game_controls;
    [SerializeField]    // Inspector control
    private Neighbour_controller Neighbour_controls;
    [SerializeField]    // Inspector control
    private Searching_forPlayer Player_search;
    [SerializeField]   // Inspector control
    private OutSideHouse Outside_Throwing;
    private bool Call_Once;
    private bool Only_OnePicked;
    private bool CalledOnce;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The patrol index counts down from the path length, so "Length - 6" is the 6th point
        // after the start; with a 30-point path these checks fire at Count_Length 24, 19, 12, 7
        // and 1.
        if (Neighbour_controls.Count_Length == (Neighbour_controls.Neighbour_Path.Length - 6))
        {
            // CalledOnce flips at each checkpoint so a search is requested only once per frame-run
            // at that point; neighbouring checkpoints expect opposite values, and it starts false,
            // so the first checkpoint reached must be one testing false.
            if (CalledOnce == true)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = false;
            }
             
        }
        else if (Neighbour_controls.Count_Length == (Neighbour_controls.Neighbour_Path.Length - 11))
        {
            // Reached before the "Length - 6" checkpoint in walk order, since Count_Length
            // decreases; setting true here arms that later check.
            if (CalledOnce == false)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = true;
            }
                
        }
        else if (Neighbour_controls.Count_Length == (Neighbour_controls.Neighbour_Path.Length - 18))
        {
            if (CalledOnce == true)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = false;
            }
        }
        else if (Neighbour_controls.Count_Length == (Neighbour_controls.Neighbour_Path.Length - 23))
        {
            if (CalledOnce == false)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = true;
            }
                
        }
        else if (Neighbour_controls.Count_Length == (Neighbour_controls.Neighbour_Path.Length - 29))
        {
            
            // This tests true, as the "Length - 18" checkpoint does, so the search here follows
            // the one at 23.
            if (CalledOnce == true)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = false;
            }
                

        }
        
        // Objects beyond five keep counting, so ">=" rather than "==" keeps the level finishable
        // if two land close together.
        if (Outside_Throwing.Counting_objects >= 5 && Call_Once == false)
        {
            StartCoroutine(Quick_Finish());
            // Set after starting the coroutine but in the same frame, so only one Quick_Finish
            // ever runs.
            Call_Once = true;

        }

        
    }

    /// <summary>
    /// Realtime wait so the delay still passes if Time.timeScale is set to 0.
    /// </summary>
    private IEnumerator Quick_Finish ()
    {
        yield return new WaitForSecondsRealtime(3);
          
            Game_controls.MissionAccomplished = true;
    }
}
