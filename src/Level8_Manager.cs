using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/* The neighbour reads until he spots the player. If he slips, the level is cleared. After an explosion he runs and a countdown starts; when it runs out the level fails.
 */
public class Level8_Manager : MonoBehaviour {
    private bool Call_Once; // to be only called once
    private bool Call_onceSlip;
    private bool Call_Oneexplosion;
    [SerializeField]   // Inspector control
    private Game_controller Game_controls;
    [SerializeField]   // Inspector control
    private Searching_forPlayer Player_search;
    [SerializeField]   // Inspector control
    private Neighbour_controller Neighbour_controls;
    [SerializeField]   // Inspector control
    private Neighbour_animationController Anim_Neighbour;
    [SerializeField]   // Inspector control
    private Level_failed Level_Fails;
    [SerializeField]   // Inspector control
    private GameObject Text_Failed;
    [SerializeField]   // Inspector control
    private GameObject Character_whenreading;
    [SerializeField]   // Inspector control
    private GameObject Character_whenidle;
    [SerializeField]   // Inspector control
    private GameObject Character_WhenSlipped;
    [SerializeField]   // Inspector control
    private bool Start_Counter;
    [SerializeField]   // Inspector control
    private float Timer;
    [SerializeField]   // Inspector control
    private Text Time_text;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The countdown pauses while the neighbour is slipped, so slipping after the explosion
        // stops the failure timer.
        if (Start_Counter == true && Neighbour_controls.isSlipped == false)
        {
            Timer -= Time.deltaTime;
            // Shown value is floored: 9.7 seconds left displays "9".
            Time_text.text = Mathf.FloorToInt(Timer).ToString();
            // Fails at half a second rather than zero, so the level fails while the display still
            // reads "0".
            if (Timer <= 0.5) // when time is running out neighbour catches the player
            {
                
                StartCoroutine(Level_Fails.MissionFailed(0f));
                // Cleared right away so MissionFailed is started only once.
                Start_Counter = false;
            }
        }
        if(Player_search.Spotted == true && Call_Once == false)  // when the player is spotted
        {
            Character_whenreading.SetActive(false);
            Character_whenidle.SetActive(true);
            Call_Once = true;
        }
        // A slip ends the patrol and the run and clears the level after the delay in Quick_Finish.
        if(Neighbour_controls.isSlipped == true && Call_onceSlip == false)
        {
            Character_whenidle.SetActive(false);
            Character_WhenSlipped.SetActive(true);
            Character_whenreading.SetActive(false);
            Neighbour_controls.Follow_path = false;
            Anim_Neighbour.isrunning = false;
            StartCoroutine(Quick_Finish());
            Call_onceSlip = true;
        }
       
        // Explosion switches to the idle model, resumes the patrol running and starts the
        // countdown from the Inspector value of Timer.
        if(Game_controls.Explsion_Occured == true && Call_Oneexplosion == false) // if explosion occured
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

    private IEnumerator Quick_Finish()
    {
        // Five realtime seconds let the slip pose be seen before the level is marked done.
        yield return new WaitForSecondsRealtime(5f);

        Game_controls.MissionAccomplished = true;
    }
}
