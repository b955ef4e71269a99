using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/* This file controls the neighbour's movements, speed for walking, using his phone,
 * opening and closing doors, slipping and the floor he is on.
 */
public class Neighbour_controller : MonoBehaviour {
    [SerializeField]   // Inspector control
    private Game_controller Player_obj; // Accessing Game_controller methods
    [SerializeField]   // Inspector control
    private Level_cleared Clear_script; // Accessing LVl clear methods
    [SerializeField]   // Inspector control
    private Neighbour_animationController anim_onNeighbour;  // All neighbour's animations bool controller animcontroller
    [SerializeField]   // Inspector control
    private Searching_forPlayer Player_search; // Accessing Searching for player script methods
    [SerializeField]   // Inspector control
    private float time_forPhonetalk;    // time to talk on phone before following the path again.

    [Header("Transforms")]     // Set the inspector title variables.
    public Transform[] Neighbour_Path;    // his walk path follows array containers to set multiple gameobjects
    [SerializeField]   // Inspector control
    private float Speed;  // Speed variable

    /// <summary>
    /// Counts down from Neighbour_Path.Length to 1; the current target is Neighbour_Path[Length -
    /// Count_Length], so a 10-point path goes through indices 0 to 9.
    /// </summary>
    public int Count_Length; // Remaining points of the path
    public int Loop_Counter;  // Counts the loops over the full path
    public bool Follow_path;   // to follow the path mentioned.
    public bool Walk_towardsPlayer;    // when a player is spotted, the character starts running towards player
    public bool Neighbour_Hitted;   // set when the neighbour is hit by the player's object in level_4.
    public bool isSlipped;     // this is slipping on oil, banana skin. this variable houses SLipped bool.


    [SerializeField]   // Inspector control
    private bool Using_phone;   

    [SerializeField]   // Inspector control
    private bool Opendoors;    // if true, a raycast forward lets the neighbour open the doors he runs into.

    [SerializeField]   // Inspector control
    private AudioSource[] Sound_sources;      // House audio_source to atch with.
    [SerializeField]   // Inspector control
    private AudioSource Doors_soundSource;    // playing current source from array.
    [SerializeField]   // Inspector control
    private AudioClip Door_open;      // PLaying open doir sound
    [SerializeField]   // Inspector control
    private AudioClip Door_close;    // Playing close door sound
    [SerializeField]   // Inspector control
    private AudioClip main_door_open;    // Playing main door open ssound

    [SerializeField]   // Inspector control
    private RuntimeAnimatorController open_controller_0;   // each door have a opendcontroller related or relatively. This houses open door animation state variable.
    [SerializeField]   // Inspector control
    private RuntimeAnimatorController close_controller_0;  // each door have a closedcontroller related or relatively. This houses close door animation state variable.
    [SerializeField]   // Inspector control
    private RuntimeAnimatorController close_controller_1;  // each door have a closedcontroller related or relatively. This houses close door animation state variable.
    [SerializeField]   // Inspector control
    private RuntimeAnimatorController close_controller_2;  // each door have a closedcontroller related or relatively. This houses close door animation state variable.
    [SerializeField]   // Inspector control
    private RuntimeAnimatorController open_controllerdoor_3;  // This 4th door have specific anim state. This houses open door animation state variable.
    [SerializeField]   // Inspector control
    private RuntimeAnimatorController close_controller_3;    // This 4th door have specific anim state. This houses close door animation state variable.
    [SerializeField]   // Inspector control
    private GameObject Close_colliders;      // When door oepns, boxcolliders around the door is enabled.
    [SerializeField]   // Inspector control
    private GameObject Door_to_OpenClose;    // setting the door to open and close via animator animation files.

    private bool Dooris_closed = true;    // when the door is opened after the animation is played or sound is played, this variable will be true to prevent him from oepnin the door again.
    public int Neighbour_On_Floor;    // finding out neighbour in which level/floor of the house.

    // Start is called before the first frame update
    void Start()
    {
        Sound_sources = GetComponents<AudioSource>();   // attaching audio sources to getcomponent to access the audio source in the unity editor
        // Needs at least three AudioSources in Inspector order; index 2 plays door sounds.
        Doors_soundSource = Sound_sources[2];    // playing the third audio source when neighbour opens the door with sound.
        // Count_Length equal to Length targets index 0; an empty path would fail on the first
        // index.
        Count_Length = Neighbour_Path.Length;    // starting at the first point of the path
        Loop_Counter = 1;     
    }

    // Update is called once per frame
    void Update()
    {
        // Patrol has priority over chasing: Walk_towardsPlayer is ignored while Follow_path is
        // true.
        if(Using_phone == false && Follow_path == true)  // if not using phone and is movingfollows the path
        {
        
           float step = Speed * Time.deltaTime;  // speed setting
            transform.position = Vector3.MoveTowards(transform.position, Neighbour_Path[Neighbour_Path.Length - Count_Length].position, step);  // neighbour follows his path in a specific order specified, first it assigns 0 then moves to next(1, 2, 3, 4............)

            //look rotation follows the path specified.
            Vector3 targetTopos = Neighbour_Path[Neighbour_Path.Length - Count_Length].position;
            Quaternion look_Rotation = Quaternion.LookRotation(targetTopos - transform.position, Vector3.up);
            // Slerp with Time.deltaTime turns only part of the way each frame, so the neighbour
            // turns gradually.
            transform.rotation = Quaternion.Slerp(transform.rotation, look_Rotation, Time.deltaTime);
            // Within one unit counts as reached, so speed can overshoot a point without stopping
            // on it.
            if (Vector3.Distance(transform.position, Neighbour_Path[Neighbour_Path.Length - Count_Length].position) < 1)
            {
                Count_Length -= 1;   // slowly reaching sends to the second gameobject when the distance is near to the gameobject.
                // Wraps back to index 0 and counts one more full loop.
                if (Count_Length <= 0)   // when it reaches to the last gameobject, reassign count_length to start walking on the full array
                {   Loop_Counter += 1;
                    Count_Length = Neighbour_Path.Length;
                }
            }
        }
        else if (Walk_towardsPlayer == true) // else is a player is spotted
        {
            
            float step = Speed * Time.deltaTime;    // speed setting
            transform.position = Vector3.MoveTowards(transform.position, Player_obj.transform.position, step);   // moving towards the player position

            // rotation looks at the player moving towards.
            Vector3 targetTopos = Player_obj.transform.position;
            Quaternion look_Rotation = Quaternion.LookRotation(targetTopos - transform.position, Vector3.up);
            transform.rotation = Quaternion.Slerp(transform.rotation, look_Rotation, Time.deltaTime);
            // Within one unit of the player starts the kick once; the flag below stops it being
            // started again.
            if (Vector3.Distance(transform.position, Player_obj.transform.position) < 1)   // when the distance is near then Kick sequence is called.
            {

                StartCoroutine(anim_onNeighbour.Neighbour_KickingPlayer());  // anim controller called to control the anminations and sounds.
                Walk_towardsPlayer = false;   // so he stops moving
                anim_onNeighbour.isrunning = false;    // slowly turn his anims when he is close enough.
            }
        }
       if (Opendoors == true)   // when opendoor = true the neighbour opens the doors in front of him.
        {
            RaycastHit Hit;     // attaching the physics raycast hit container.
            // The ray follows the neighbour's facing, so doors in front of him within 5 units are
            // found.
            if (Physics.Raycast(transform.position, transform.forward, out Hit, 5f))   // if the raycast hit, then the specified code below is executed. (this can be used as  ruining into a door, then neighbour opens the door)
            {
                if (Hit.transform.gameObject.layer == 10)   // if hit the reqd layer.
                {
                    // Dooris_closed covers one door at a time, so no other door opens until the
                    // trigger closes this one.
                    if (Dooris_closed == true)     // if door is closed
                    {
                        if (Hit.transform.name.Equals("door_3"))  // 4th door has its own open animation controller
                        {
                            Door_to_OpenClose = Hit.transform.gameObject;
                            Door_to_OpenClose.GetComponent<Animator>().runtimeAnimatorController = open_controllerdoor_3;
                            Door_to_OpenClose.GetComponent<Animator>().enabled = true;
                            Dooris_closed = false;

                        }
                        else
                        {   // other doors use the common open animation controller
                            Door_to_OpenClose = Hit.transform.gameObject;
                            Door_to_OpenClose.GetComponent<Animator>().runtimeAnimatorController = open_controller_0;
                            Door_to_OpenClose.GetComponent<Animator>().enabled = true;
                            Dooris_closed = false;

                        }
                        // Blocks the doorway while a door is open; the next door trigger disables
                        // it again.
                        Close_colliders.SetActive(true);  // so the player doesnt enter into the area when the door is open.
                    }

                }
                else if (Hit.transform.gameObject.layer == 11)    // when neigbour reaches the main door
                {
                    if (Dooris_closed == true)     // if dooris closed
                    {
                        StartCoroutine(Main_Door_Open_Sound());   // play main door open sound
                        // Only build index 1 uses the main door to enable the clear trigger.
                        if (SceneManager.GetActiveScene().buildIndex == 1) // When neighbour enters the main door in this level the clear object is enabled.
                        {
                            Clear_script.clear_collider.SetActive(true);
                            Clear_script.Now = true;
                        }
                        Player_obj.particle_effectsoverPeekpoint.SetActive(false);   // disable particle under peek particle.
                        Player_search.ShouldSearchfor_palyer = true;   // Now the neighbour can search for player if he sees the player
                        Hit.transform.parent.gameObject.GetComponent<Animator>().enabled = true;   // enable animator in the main door so it opens.
                        // Moves the door's children off layer 11 so the ray never opens this main
                        // door again.
                        foreach(Transform child in Hit.transform.parent.transform)    // moving the main door parts to the default layer so they are not hit again
                        {
                            child.gameObject.layer = 0;
                        }
                    }
                }
            }
        }
        
    }

    private void OnTriggerEnter(Collider col)
    {
        // Door_to_OpenClose must have been set by an earlier open, or the close below fails.
        if (col.transform.name.Equals("Door0") || col.transform.name.Equals("Door01") || col.transform.name.Equals("Door02") || col.transform.name.Equals("Door03"))   // when neighbour crosses the door, the door needs to close.
        {
            Close_colliders.SetActive(false);
            if (col.transform.name.Equals("Door0"))   // closed animation controller is called and close door animation is played
            {
                Door_to_OpenClose.GetComponent<Animator>().runtimeAnimatorController = close_controller_0;
                Door_to_OpenClose.GetComponent<Animator>().enabled = true;
                Dooris_closed = true;
            }
            else if (col.transform.name.Equals("Door01"))
            {
                Door_to_OpenClose.GetComponent<Animator>().runtimeAnimatorController = close_controller_1;
                Door_to_OpenClose.GetComponent<Animator>().enabled = true;
                Dooris_closed = true;
            }
            else if (col.transform.name.Equals("Door02"))
            {
                Door_to_OpenClose.GetComponent<Animator>().runtimeAnimatorController = close_controller_2;
                Door_to_OpenClose.GetComponent<Animator>().enabled = true;
                Dooris_closed = true;
            }
            else if (col.transform.name.Equals("Door03"))
            {
                Door_to_OpenClose.GetComponent<Animator>().runtimeAnimatorController = close_controller_3;
                Door_to_OpenClose.GetComponent<Animator>().enabled = true;
                Dooris_closed = true;
            }
        }
        // The hit check by layer 9 counts only in build index 4 and only before the player is
        // spotted.
        if (SceneManager.GetActiveScene().buildIndex == 4)   // if level_4
        {
            if (col.gameObject.layer == 9 && Player_search.Spotted == false)   // and when neighbour is hit. 
            {
                Neighbour_Hitted = true;   // neighbour_Hit set to true.
                Follow_path = false;      // follow_path set to false.
                anim_onNeighbour.isrunning = false;   // running anim stopped too.
            }
        }
        // Oil slips only through triggers; OnCollisionEnter below checks only "Banana".
        if (col.gameObject.tag.Equals("Banana") || col.gameObject.tag.Equals("Oil"))  // if neighbour hits the banana skin or the oil
        {
            isSlipped = true;
        }

        // Floor triggers are named Floor_1 to Floor_4; other names leave the floor unchanged.
        if (col.gameObject.tag.Equals("Floor_Number")) // when neighbour passes a floor trigger he finds out the floor he is currently on. using this to check wether player and Neighbour are on the same floor or not.
        {
            if (col.gameObject.name.Equals("Floor_3"))
            {
                Neighbour_On_Floor = 3;
            }
            else if (col.gameObject.name.Equals("Floor_2"))
            {
                Neighbour_On_Floor = 2;
            }
            else if (col.gameObject.name.Equals("Floor_1"))
            {
                Neighbour_On_Floor = 1;
            }
            else if (col.gameObject.name.Equals("Floor_4"))
            {
                Neighbour_On_Floor = 4;
            }
        }
    }

    private void OnCollisionEnter(Collision col)    // neighbour hit, only for level_4
    {
        if (SceneManager.GetActiveScene().buildIndex == 4)
        {
            if (col.gameObject.layer == 9 && Player_search.Spotted == false)
            {
                Neighbour_Hitted = true;
                Follow_path = false;
                anim_onNeighbour.isrunning = false;
            }
        }
        if (col.gameObject.tag.Equals("Banana"))  // Neighbour slippes on banana skin.
        {
            isSlipped = true;   // so the Neighbour reacts to the banana based on the isSlipped controls.
        }
    }
    IEnumerator Main_Door_Open_Sound()    // when neighbour open the main door, sound is played
    {
        yield return new WaitForSecondsRealtime(0f);  // sync the anim with sound 
        Doors_soundSource.PlayOneShot(main_door_open);   // play main door opensound

        // Holds the flag false for 1.5 seconds so the same ray hit does not start the sequence
        // again.
        yield return new WaitForSecondsRealtime(1.5f);    // wait for neighbour to enter the door 
        Dooris_closed = true;   // so we can open the next closed door
    }

    public IEnumerator Done_withTalking() // this is called from animcontroller script.
    {
        
        yield return new WaitForSecondsRealtime(time_forPhonetalk);     // when he's done with Talking, the Neighbour continues following the path.
        Using_phone = false;   // he continues walking
        Follow_path = true;    // follows the path
        // Resumes the patrol with the running flag, not walking.
        anim_onNeighbour.isrunning = true;    // when he's done with talking, Running anim's active again
        anim_onNeighbour.istalking_onPhone = false;    // during moving animation for Talking on phone will be stopped.
    }
    
    IEnumerator Disable_Animator()    // disabling animator after time.  not using it.
    {
        yield return new WaitForSecondsRealtime(Door_close.length);
        Door_to_OpenClose.GetComponent<Animator>().enabled = false;
        Dooris_closed = true;
    }
}
