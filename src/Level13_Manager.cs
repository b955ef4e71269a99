/*
 * Runs level 13 around three states shown by swapping which of three character objects is active.
 * Spotting the player switches once to the idle model. A slip shows the slipped model, stops the
 * neighbour and finishes the level after 5 real-time seconds. An explosion shows the idle model,
 * restarts the neighbour running and starts a countdown. The countdown fails the level if it runs
 * out before a slip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Level13_Manager : MonoBehaviour
{
    bool Call_Once;
    bool Call_onceSlip;
    bool Call_Oneexplosion;
    [SerializeField] Game_controller Game_controls;
    [SerializeField] Searching_forPlayer Player_search;
    [SerializeField] Neighbour_controller Neighbour_controls;
    [SerializeField] Neighbour_animationController Anim_Neighbour;
    [SerializeField] Level_failed Level_Fails;
    [SerializeField] GameObject Text_Failed;
    [SerializeField] GameObject Character_whenreading;
    [SerializeField] GameObject Character_whenidle;
    [SerializeField] GameObject Character_WhenSlipped;

    [SerializeField] bool Start_Counter;
    [SerializeField] float Timer;
    [SerializeField] Text Time_text;
 

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The countdown runs only after the explosion block sets Start_Counter, and it pauses
        // while the neighbour is slipped. With Timer at 0.7 the text already reads 0, and the fail
        // triggers once Timer reaches 0.5.
        if (Start_Counter && !Neighbour_controls.isSlipped)
        {
            Timer -= Time.deltaTime;
            Time_text.text = Mathf.FloorToInt(Timer).ToString();
            if (Timer <= 0.5f)
            {
                StartCoroutine(Level_Fails.MissionFailed(0));
                // Clearing Start_Counter stops the countdown, so MissionFailed starts only once.
                Start_Counter = false;
            }
        }


        if (Neighbour_controls.isSlipped)
        {
            // Distance-based searching stays off for every frame after a slip.
            Player_search.Distance_SearchPlayer = false;
        }

        if (Player_search.Spotted)
        {
            if (!Call_Once)
            {
                Character_whenreading.SetActive(false);
                Character_whenidle.SetActive(true);
                Character_WhenSlipped.SetActive(false);
                Call_Once = true;
            }
        }

        if (Neighbour_controls.isSlipped)
        {
            if (!Call_onceSlip)
            {
                Character_whenidle.SetActive(false);
                Character_WhenSlipped.SetActive(true);
                Character_whenreading.SetActive(false);
                Neighbour_controls.Follow_path = false;
                Anim_Neighbour.isrunning = false;
                StartCoroutine(Quick_Finish());
                Call_onceSlip = true;
            }
        }

        // The explosion block runs after the slip block within one frame. If both flags become
        // true on the same frame, the idle model and running state set here win over the slipped
        // ones.
        if (Game_controls.Explsion_Occured)
        {
            if (!Call_Oneexplosion)
            {
                Character_whenidle.SetActive(true);
                Character_WhenSlipped.SetActive(false);
                Character_whenreading.SetActive(false);
                Neighbour_controls.Follow_path = true;
                Anim_Neighbour.isrunning = true;
                Anim_Neighbour.isidle = false;
                Start_Counter = true;
                Text_Failed.SetActive(true);
                Call_Oneexplosion = true;
            }
        }




    }

    IEnumerator Quick_Finish()
    {
        yield return new WaitForSecondsRealtime(5);
        Game_controls.MissionAccomplished = true;
    }
}
