/*
 * Runs a neighbour's search for the player. Either the proximity check or the
 * ShouldSearchfor_palyer flag starts two real-time coroutines: one polls the player's distance,
 * the other gives up after Searching_maxtime. When polling finds the player close, Update turns
 * the neighbour and raycasts. A hit on a Player-tagged object starts the spotted animation and
 * disables the pause button and joystick. Giving up clears the found flags and counts the give-up,
 * which stops running searches. Depending on the scene build index and on Game_controller and
 * Neighbour_controller state, it then may send the neighbour back along its path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Searching_forPlayer : MonoBehaviour
{
    [SerializeField]
    Neighbour_animationController Anim_Neighbour;
    [SerializeField]
    Neighbour_controller Neighbour_controls;
    /// <summary>
    /// These flags are shared with the coroutines. Searching sets Playerfound and
    /// Turnaroundtowards_player, and a give-up clears them. Walk_away and Spotted gate the
    /// Searching loop and the give-up branch.
    /// </summary>
    public bool ShouldSearchfor_palyer, Playerfound, Turnaroundtowards_player, Spotted, Walk_away;
    /// <summary>
    /// Latched once the player is spotted and never cleared here, so the turn-and-raycast block
    /// stops after the first spotting.
    /// </summary>
    [SerializeField]
    bool Neighbour_Turnedaround;
    [SerializeField]
    float Duration_inbetweenSearches;
    [SerializeField]
    float Playerfound_distance;
    [SerializeField]
    float Rotate_towardsdistance;
    [SerializeField]
    float Searching_maxtime;
    [SerializeField]
    Transform Player_obj;
    [SerializeField]
    GamePlay_UiController GUI_Controller;
    [SerializeField]
    Game_controller Game_Controls;
    [SerializeField]
    Button Pause_Button;

    public bool Distance_SearchPlayer;
    [SerializeField]
    float Minimum_DistancetoPlayer;
    /// <summary>
    /// Latch that lets the proximity trigger fire at most once every 10 real seconds; Reset clears
    /// it.
    /// </summary>
    bool On_DistanceCallOnetime;
    /// <summary>
    /// Counts give-ups. Each Searching loop compares it with the value it had at its own start.
    /// </summary>
    int Searches_givenUp;

    [SerializeField]
    Animator Start_Animator;
    void Start()
    {
    }
    void Update()
    {
        // Staying next to the neighbour starts a new search only every 10 seconds, because the
        // latch must also be clear.
        if (Vector3.Distance(Player_obj.position, this.transform.position) < Minimum_DistancetoPlayer && Distance_SearchPlayer && !Game_Controls.MissionAccomplished && !On_DistanceCallOnetime)
        {
            ShouldSearchfor_palyer = true;
            StartCoroutine(Reset());
            On_DistanceCallOnetime = true;
        }

        if (ShouldSearchfor_palyer)
        {
            StartCoroutine(Searching());
            StartCoroutine(Playernotfound_WalkAway());
            // Clearing the flag means one request starts exactly one poller and one give-up timer.
            ShouldSearchfor_palyer = false;

        }
        // The Slerp fraction is Time.deltaTime, so the neighbour turns gradually. The raycast is
        // capped at Playerfound_distance, and an obstacle hit first blocks spotting.
        if (Playerfound && Turnaroundtowards_player && !Neighbour_Turnedaround)
        {
            Vector3 targetPosition = Player_obj.position;
            Quaternion Rotator_towardsTarget = Quaternion.LookRotation((targetPosition - transform.position), Vector3.up);

            transform.rotation = Quaternion.Slerp(transform.rotation, Rotator_towardsTarget, Time.deltaTime);
            Debug.DrawRay(transform.position, targetPosition - transform.position, Color.green);
            RaycastHit Spotting;
            if (Physics.Raycast(transform.position, (targetPosition - transform.position), out Spotting, Playerfound_distance))
            {
                if (Spotting.transform.gameObject.tag.Equals("Player"))
                {
                    if (!Spotted)
                    {
                        // Outside build index 4, any hit on the player counts. In scene 4 it
                        // counts only while the neighbour has not been hit; otherwise Spotted
                        // stays false and the block keeps running every frame.
                        if (SceneManager.GetActiveScene().buildIndex != 4)
                        {
                            transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
                            Pause_Button.interactable = false;
                            StartCoroutine(Anim_Neighbour.Player_spotted());
                            Spotted = true;
                            Neighbour_Turnedaround = true;
                            GUI_Controller.Joistick.activated = false;
                        }
                        else
                        {
                            if (SceneManager.GetActiveScene().buildIndex == 4 && !Neighbour_controls.Neighbour_Hitted)
                            {
                                transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
                                Pause_Button.interactable = false;
                                StartCoroutine(Anim_Neighbour.Player_spotted());
                                Spotted = true;
                                Neighbour_Turnedaround = true;
                                GUI_Controller.Joistick.activated = false;
                            }
                            else
                            {
                                if (SceneManager.GetActiveScene().buildIndex == 4 && Neighbour_controls.Neighbour_Hitted)
                                {
                                    Spotted = false;
                                }
                            }
                        }
                    }

                }
            }
        }
    }


    /// <summary>
    /// Polls on unscaled time, so it keeps running while timeScale is 0. Ends once the neighbour
    /// turns or walks away, or a search gave up since it began, however long the interval.
    /// </summary>
    IEnumerator Searching()
    {
        // Example: with a 3 s interval and a give-up at 10 s, Walk_away is true only until 11 s.
        // The check at 12 s sees Walk_away false, but the count has changed, so the loop still
        // ends.
        int GivenUp_atStart = Searches_givenUp;
        while (!Turnaroundtowards_player && !Walk_away && GivenUp_atStart == Searches_givenUp)
        {
            yield return new WaitForSecondsRealtime(Duration_inbetweenSearches);
            // Turning needs both radii to hold, because the Rotate_towardsdistance test is nested
            // inside the Playerfound_distance test.
            if (Vector3.Distance(Player_obj.position, this.transform.position) < Playerfound_distance)
            {
                Playerfound = true;
                if (Vector3.Distance(Player_obj.position, this.transform.position) < Rotate_towardsdistance)
                {
                    Turnaroundtowards_player = true;
                    Anim_Neighbour.isidle = true;
                    Anim_Neighbour.isrunning = false;
                    Neighbour_controls.Follow_path = false;
                }
            }
        }
    }

    /// <summary>
    /// Gives up after Searching_maxtime unless the player was spotted. Walk_away and the count of
    /// give-ups also end the Searching loop.
    /// </summary>
    IEnumerator Playernotfound_WalkAway()
    {
        yield return new WaitForSecondsRealtime(Searching_maxtime);

        // Once the player is spotted, this timer changes nothing.
        if (!Spotted)
        {
            Walk_away = true;
            Searches_givenUp += 1;
            Playerfound = false;
            Turnaroundtowards_player = false;
            // Scenes 8 and 13 resume path following only after an explosion. If Game_Controls is
            // null in those scenes, no branch matches and nothing is changed.
            if (Game_Controls != null && SceneManager.GetActiveScene().buildIndex == 8)
            {
                if (Game_Controls.Explsion_Occured)
                {
                    Neighbour_controls.Follow_path = true;
                    Anim_Neighbour.isrunning = true;
                    Anim_Neighbour.isidle = false;
                }
            }
            else
            {
                if (Game_Controls != null && SceneManager.GetActiveScene().buildIndex == 13)
                {
                    if (Game_Controls.Explsion_Occured)
                    {
                        Neighbour_controls.Follow_path = true;
                        Anim_Neighbour.isrunning = true;
                        Anim_Neighbour.isidle = false;
                    }
                }
                else
                {
                    // In any other scene, the neighbour returns to its path unless it has been
                    // hit; if hit, it only idles.
                    if (SceneManager.GetActiveScene().buildIndex != 8 && SceneManager.GetActiveScene().buildIndex != 13)
                    {
                        if (!Neighbour_controls.Neighbour_Hitted)
                        {
                            Neighbour_controls.Follow_path = true;
                            Anim_Neighbour.isrunning = true;
                            Anim_Neighbour.isidle = false;
                        }
                        else
                        {
                            if (Neighbour_controls.Neighbour_Hitted)
                            {
                                Anim_Neighbour.isidle = true;
                            }
                        }
                    }
                }
            }

            // Walk_away is cleared after one real second so that later searches can run. Any loop
            // that misses this window is stopped by the give-up count instead.
            yield return new WaitForSecondsRealtime(1f);
            Walk_away = false;
        }
    }

    /// <summary>
    /// Clears the proximity latch after 10 real seconds.
    /// </summary>
    IEnumerator Reset()
    {
        yield return new WaitForSecondsRealtime(10);
        On_DistanceCallOnetime = false;
    }

}
