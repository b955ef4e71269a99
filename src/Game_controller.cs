/*
 * Drives the player's interactions in a first-person level. Each frame, Update casts rays from the
 * main camera along the player's forward direction. By the hit object's layer, tag or name, it
 * shows one action button and stores that object as the current target. The button handlers then
 * act on the stored target (carrying, throwing, eating, opening or destroying it) and set flags
 * such as Picked_Up, Door_opened or Rope_Picked, which Update reads to hide or block buttons.
 * Coroutines add timed steps such as sounds, cooldowns, the explosion and the tying, while trigger
 * contacts close opened doors, fail the mission on vehicle hits and record the current floor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Needs a Rigidbody on the same GameObject, fetched in Start, and a camera tagged as main, because
/// every raycast and every carried object uses Camera.main.
/// </summary>
public class Game_controller : MonoBehaviour
{
    [SerializeField] Level_failed Failed_script = null;
    [SerializeField] Neighbour_controller Neighbour_Controls = null;
    [SerializeField] GamePlay_UiController Gui_Controls = null;
   /// <summary>
   /// Update switches these buttons on and off from what the player is looking at, and the OnclickX
   /// handlers hide their own button once used.
   /// </summary>
   [SerializeField] Button Pick_button=null, drop_button=null, open_button=null, open_mainGateButton=null, Peek_nutton=null, Eat_Button = null,Pick_Key=null, Open_Case=null, Pick_Gold=null,
       Pick_banana = null, Pick_Explosive=null, Pick_rope=null, Drop_Rope=null;
    [SerializeField] GameObject Objectto_peekthrough = null;
   public  GameObject particle_effectsoverPeekpoint,ParticleeffectOverOverKey, ParticleeffectOverOverKey2;
    /// <summary>
    /// Object_toPick is the shared target of carrying, throwing, rope and tying, and
    /// Object_ToEatOrKeyPicked is shared by eating, key pickup and case opening. Update overwrites
    /// each whenever a matching object is looked at, so a handler acts on the last one seen.
    /// close_colliders is switched on when a door or case opens and off when a Door0 to Door03
    /// trigger is entered.
    /// </summary>
    [SerializeField] GameObject blood_particles = null,
      Object_toPick = null, Object_ToEatOrKeyPicked=null,Door_toOpenClose=null,close_colliders;
    /// <summary>
    /// Cached only when a banana, explosive or layer 9 object is targeted; rope and tie targeting
    /// leave it alone, so it still points at the last such object.
    /// </summary>
    Rigidbody rb_objecttoPick;
    /// <summary>
    /// Picked_Up is true while carrying, which keeps the drop button shown and stops retargeting in
    /// the branches it guards. Pick_toEat is true during the 1 second cooldown after an eat, key
    /// pickup or drop. Door_opened blocks the door, gate and peek buttons until a coroutine clears
    /// it.
    /// </summary>
    bool  Picked_Up, Pick_toEat, Rope_Picked, Door_opened;

    /// <summary>
    /// The gate button appears only when this is true and NeedtoPeek_first is false.
    /// </summary>
    [SerializeField] bool PlayertoOpen_mainDoor;
    public bool Walking_ongrass, Eated_Food, Key_Picked;
    /// <summary>
    /// Eated_Food turns true once Eated_objectsCounter reaches MustEatatleat_Count.
    /// </summary>
    public int Eated_objectsCounter, MustEatatleat_Count;
    public bool NeedtoPeek_first,MissionAccomplished;
    // Used to throw objects
     [SerializeField] float amount_of_force;

    [SerializeField] AudioSource Sound_source = null, Cartoon_eatingPickandDropSoundsource = null;
    [SerializeField] AudioClip Door_open = null, Door_close = null, main_door_open = null, Scream_sound=null, Pick_sound = null, Drop_sound = null;
    [SerializeField] RuntimeAnimatorController open_controller_0 = null, close_controller_0 = null, close_controller_1 = null,
        close_controller_2 = null, open_controllerdoor_3, close_controller_3;

    Rigidbody rb_player;
    [SerializeField] bool IstimeBasedfor_Clear;
    /// <summary>
    /// Timer is shown in the inspector, but Start overwrites it with Totaltimefor_Level.
    /// </summary>
    [SerializeField] float Totaltimefor_Level, Timer;
    [SerializeField] Text Time_text = null;

    //level11
    public int Numberof_KeysPicked;
    /// <summary>
    /// Each of these is set true by code in this class and never set back to false here.
    /// </summary>
    public bool Case_Opened, Explsion_Occured, Neighbour_Tied, Door_Found;
    [SerializeField] GameObject Dynamite_Explosion=null, Dynamite=null,Rope_Tobetied=null;
     [SerializeField] Level11_manager Level11_manages = null;

    //level13
    [SerializeField] GameObject Oil_Object = null, Banana_ObjectLevel13=null;
    [SerializeField] Text FoodAte_Text = null;
    
    public bool Time_Based,Main_doorOpened;

    [SerializeField] AudioSource ExplosionAudioSource = null, Box_OpeningAudiosource = null, Hitted_HeadSoundSource = null;

   /// <summary>
   /// Stays 0 until the first Floor_Number trigger is entered, then holds 1 to 4.
   /// </summary>
   public int Player_On_Floor;



    // Start is called before the first frame update
    void Start()
    {
      // Used only by the vehicle-hit push in OnTriggerEnter.
      rb_player = GetComponent<Rigidbody>();
      Timer = Totaltimefor_Level;
    }

    // Update is called once per frame
    void Update()
    {

        // Countdown that wins the level. It uses scaled Time.deltaTime, so it stops while
        // Time.timeScale is 0. For example, a Timer of 12.7 shows "12". Once Timer is 0.5 or less,
        // the flag is cleared, which stops both the countdown and the text updates, and
        // MissionAccomplished is set.
        if (IstimeBasedfor_Clear)
        {
            Timer -= Time.deltaTime;
            Time_text.text = Mathf.FloorToInt(Timer).ToString();
            if (Timer <= 0.5f)
            {
                IstimeBasedfor_Clear = false;
                MissionAccomplished = true;

            }
            
        }

        // Same countdown, but reaching the end only stops it; nothing here marks success or
        // failure.
        if (Time_Based)
        {
            Timer -= Time.deltaTime;
            Time_text.text = Mathf.FloorToInt(Timer).ToString();
            if (Timer <= 0.5f)
            {
                Time_Based = false;

            }
        }



            //If you are near object to pick and eat
            if (Physics.Raycast(Camera.main.transform.position, transform.forward, out RaycastHit hit_pick, 7))
        {
           
            // The 7 unit ray is checked in order, so a layer 16 hit wins over any tag, and the
            // tags win over layers 15 and 9. If nothing is hit, the buttons and targets keep their
            // last state.
            if (hit_pick.transform.gameObject.layer == 16)
            {
                // Key_Picked is never cleared in this class, so after the first key, layer 16
                // objects no longer bring up Pick_Key.
                if (!Key_Picked)
                {
                    Pick_button.gameObject.SetActive(false);
                    drop_button.gameObject.SetActive(false);
                    Eat_Button.gameObject.SetActive(false);
                    Pick_Key.gameObject.SetActive(true);
                    Object_ToEatOrKeyPicked = hit_pick.transform.gameObject;
                }
            }
            else if (hit_pick.transform.gameObject.tag.Equals("Case"))
            {
                // Once Case_Opened is set, looking at a case no longer shows Open_Case.
                if (!Case_Opened)
                {
                    Pick_button.gameObject.SetActive(false);
                    drop_button.gameObject.SetActive(false);
                    Eat_Button.gameObject.SetActive(false);
                    Open_Case.gameObject.SetActive(true);
                    Pick_Key.gameObject.SetActive(false);
                    Object_ToEatOrKeyPicked = hit_pick.transform.gameObject;


                }

            }
            else if (hit_pick.transform.gameObject.tag.Equals("Banana"))
            {
                // The Rigidbody is cached here so OnclickPick_banana and later OnclickPdrop can
                // freeze and throw this object.
                if (!Picked_Up)
                {
                    Pick_button.gameObject.SetActive(false);
                    drop_button.gameObject.SetActive(false);
                    Eat_Button.gameObject.SetActive(false);
                    Pick_banana.gameObject.SetActive(true);
                    Object_toPick = hit_pick.transform.gameObject;
                    rb_objecttoPick = Object_toPick.GetComponent<Rigidbody>();
                }

            }
            else if (hit_pick.transform.gameObject.tag.Equals("Explosivee"))
            {
                // Same targeting as the banana branch, feeding OnclickPick_Explosive and the fuse
                // started on drop.
                if (!Picked_Up)
                {
                    Pick_button.gameObject.SetActive(false);
                    drop_button.gameObject.SetActive(false);
                    Eat_Button.gameObject.SetActive(false);
                    Pick_Explosive.gameObject.SetActive(true);
                    Object_toPick = hit_pick.transform.gameObject;
                    rb_objecttoPick = Object_toPick.GetComponent<Rigidbody>();
                }

            }
            else if (hit_pick.transform.gameObject.tag.Equals("Rope"))
            {

                // Needs free hands and no rope already held; no Rigidbody is cached because
                // OnclickPick_Rope destroys the object.
                if (!Rope_Picked && !Picked_Up)
                {
                    Pick_button.gameObject.SetActive(false);
                    drop_button.gameObject.SetActive(false);
                    Eat_Button.gameObject.SetActive(false);
                    Pick_rope.gameObject.SetActive(true);
                    Object_toPick = hit_pick.transform.gameObject;
                }

            }
            else if (hit_pick.transform.gameObject.tag.Equals("Tie_him_up"))
            {
                // Drop_Rope shows only while a rope is held, so the tie target is reached only
                // after OnclickPick_Rope.
                if (Rope_Picked)
                {
                    Pick_button.gameObject.SetActive(false);
                    drop_button.gameObject.SetActive(false);
                    Eat_Button.gameObject.SetActive(false);
                    Drop_Rope.gameObject.SetActive(true);
                    // Object_toPick is left to a carried object, so a drop still acts on it.
                    if (!Picked_Up)
                    {
                        Object_toPick = hit_pick.transform.gameObject;
                    }
                }
            }
            else if( hit_pick.transform.gameObject.layer == 15)
            {
                    // Pick_toEat keeps the eat button from coming back during the 1 second
                    // cooldown after a meal.
                    if (!Pick_toEat)
                    {
                        Pick_button.gameObject.SetActive(false);
                        drop_button.gameObject.SetActive(false);
                        Eat_Button.gameObject.SetActive(true);
                        Object_ToEatOrKeyPicked = hit_pick.transform.gameObject;
                    }
            }
            else if (hit_pick.transform.gameObject.layer == 9)
            {
                // Layer 9 objects are generic carryables for OnclickPick.
                if (!Picked_Up)
                {
                    Pick_button.gameObject.SetActive(true);
                    drop_button.gameObject.SetActive(false);
                    Eat_Button.gameObject.SetActive(false);
                    Object_toPick = hit_pick.transform.gameObject;
                    rb_objecttoPick = Object_toPick.GetComponent<Rigidbody>();
                }
            }


        }
        // Runs every frame whether or not the ray hit. While carrying, this forces the drop button
        // back on, even after a branch above or Disable_PickforTime hid it.
        if (Picked_Up)
        {
            Pick_button.gameObject.SetActive(false);
            drop_button.gameObject.SetActive(true);
        } else if (Pick_toEat)
        {
            Eat_Button.gameObject.SetActive(false);
        }
        if(SceneManager.GetActiveScene().buildIndex==11)
        {
            // Only in the scene with build index 11: a 3 unit ray sets Door_Found once
            // Level11_manages reports Sound_played and the player looks at an object named door_3.
            if(Physics.Raycast(Camera.main.transform.position,transform.forward,out RaycastHit door_found,3))
            {
                if (Level11_manages.Sound_played)
                {
                    if (door_found.transform.gameObject.name.Equals("door_3"))
                    {
                        Door_Found = true;

                    }
                }
            }
            
        }
        // If near object to open doors
        if (Physics.Raycast(Camera.main.transform.position, transform.forward, out RaycastHit hit_open,3))
        {           
            // A 3 unit ray for layer 10 doors. Any other layer hides the open button; with no hit,
            // the button keeps its state. Door_opened keeps the button hidden from the click until
            // Disable_Animator clears it.
            if(hit_open.transform.gameObject.layer==10)
            {
                if (!Door_opened)
                {
                    Door_toOpenClose = hit_open.transform.gameObject;
                    open_button.gameObject.SetActive(true);                    
                }
            }
            else if(hit_open.transform.gameObject.layer!=10)
            {
                open_button.gameObject.SetActive(false);
            }
            else
            {
                open_button.gameObject.SetActive(false);
            }
        }

        // If near main door door to open main door
        if (Physics.Raycast(Camera.main.transform.position, transform.forward,out RaycastHit hit_openMainDoor, 4))
        {
            // A 4 unit ray for the gate (layer 11) and the peek point (layer 13).
            if(hit_openMainDoor.transform.gameObject.layer==11)
            {
                if(!Door_opened)
                {
                    // The gate button only appears after the peek is done and when this level lets
                    // the player open the main door. OnclickOpenDoor_Main sets Door_opened and
                    // Main_Door_Open_Sound clears it 2 seconds after the gate is clicked.
                    if (!NeedtoPeek_first && PlayertoOpen_mainDoor)
                    {
                        Door_toOpenClose = hit_openMainDoor.transform.gameObject;
                        open_mainGateButton.gameObject.SetActive(true);
                    }
                }
                
            }
            else if(hit_openMainDoor.transform.gameObject.layer== 13)
            {
                
                // The hit object is stored as Door_toOpenClose, but OnclickPeek_Button animates
                // Objectto_peekthrough instead.
                if (!Door_opened)
                {
                    Door_toOpenClose = hit_openMainDoor.transform.gameObject;
                    if (NeedtoPeek_first)
                    {
                        Peek_nutton.gameObject.SetActive(true);
                    }
                   
                }
            }
            // Looking at anything else hides the gate button, as Door_toOpenClose may no longer be
            // the gate.
            if (hit_openMainDoor.transform.gameObject.layer != 11)
            {
                open_mainGateButton.gameObject.SetActive(false);
            }
        }
        // A 10 unit ray straight down from the camera; with no hit, Walking_ongrass keeps its last
        // value.
        if(Physics.Raycast(Camera.main.transform.position,-transform.up,out RaycastHit hit_grass, 10))
        {
            if(hit_grass.transform.gameObject.layer==12)
            {
                if(!Walking_ongrass)
                {
                    Walking_ongrass = true;
                }
            }
            else if(hit_grass.transform.gameObject.layer!=12)
            {
                if(Walking_ongrass)
                {
                    Walking_ongrass = false;
                }
            }
        }

    }
    /// <summary>
    /// Handles three kinds of trigger in turn: door-closing colliders, vehicles, and floor markers.
    /// </summary>
    private void OnTriggerEnter(Collider col)
    {
        // If collided with door open colliders, disabale them so that animator will be active so that door will be closed
        if (col.transform.name.Equals("Door0") || col.transform.name.Equals("Door01") || col.transform.name.Equals("Door02") || col.transform.name.Equals("Door03"))
        {
            close_colliders.SetActive(false);

            Sound_source.PlayOneShot(Door_close);
            // The animator is enabled before the controller swap, and each named branch below
            // enables it again and starts a second Disable_Animator. Both wait Door_close.length
            // and then disable the animator and clear Door_opened. The door acted on is
            // Door_toOpenClose, the last door targeted in Update, not the collider's own object.
            Door_toOpenClose.GetComponent<Animator>().enabled = true;
            StartCoroutine(Disable_Animator());

            if (col.transform.name.Equals("Door0"))
            {
                Door_toOpenClose.GetComponent<Animator>().runtimeAnimatorController = close_controller_0;
                Door_toOpenClose.GetComponent<Animator>().enabled = true;
                StartCoroutine(Disable_Animator());
            }
            else if (col.transform.name.Equals("Door01"))
            {
                Door_toOpenClose.GetComponent<Animator>().runtimeAnimatorController = close_controller_1;
                Door_toOpenClose.GetComponent<Animator>().enabled = true;
                StartCoroutine(Disable_Animator());
            }
            else if (col.transform.name.Equals("Door02"))
            {
                Door_toOpenClose.GetComponent<Animator>().runtimeAnimatorController = close_controller_2;
                Door_toOpenClose.GetComponent<Animator>().enabled = true;
                StartCoroutine(Disable_Animator());

            }
            else if (col.transform.name.Equals("Door03"))
            {
                Door_toOpenClose.GetComponent<Animator>().runtimeAnimatorController = close_controller_3;
                Door_toOpenClose.GetComponent<Animator>().enabled = true;
                StartCoroutine(Disable_Animator());

            }
        }
        
        // If collided with a bus, play screaming sound & fail the mission
        else if (col.gameObject.tag.Equals("Bus") || col.gameObject.tag.Equals("Tuk_Tuk"))
        {
            // Pushes the player with 8000 along the camera's forward direction. The constraints
            // are cleared and then only X and Y rotation are frozen, so the body can move freely
            // and roll around Z.
            rb_player.AddForce(Camera.main.transform.forward * 8000f);
            rb_player.constraints = RigidbodyConstraints.None;
            rb_player.constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
            blood_particles.SetActive(true);
            Sound_source.PlayOneShot(Scream_sound);
            // Turns off the joystick's activated flag and runs Failed_script.MissionFailed as a
            // coroutine with 3.5f.
            Gui_Controls.Joistick.activated = false;

            StartCoroutine(Failed_script.MissionFailed(3.5f));
        }

        // This is a separate if, so it is checked after either branch above; names other than
        // Floor_1 to Floor_4 leave Player_On_Floor unchanged.
        if(col.gameObject.tag.Equals("Floor_Number"))
        {
            if (col.gameObject.name.Equals("Floor_3"))
            {
                Player_On_Floor = 3;
            }
            else if (col.gameObject.name.Equals("Floor_2"))
            {
                Player_On_Floor = 2;
            }
            else if (col.gameObject.name.Equals("Floor_1"))
            {
                Player_On_Floor = 1;
            }
            else if(col.gameObject.name.Equals("Floor_4"))
            {
                Player_On_Floor = 4;
            }
        }

    }

    /// <summary>
    /// Acts on the target and Rigidbody cached by Update's layer 9 branch. Position is frozen and
    /// gravity is off so physics does not move the object while it follows the camera as a child.
    /// </summary>
    public void OnclickPick()
    {

        rb_objecttoPick.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
        rb_objecttoPick.useGravity = false;
        Object_toPick.transform.parent = Camera.main.transform;
        Object_toPick.transform.position = Camera.main.transform.position;
        Object_toPick.transform.localRotation = Camera.main.transform.rotation;
        Pick_button.gameObject.SetActive(false);
        Cartoon_eatingPickandDropSoundsource.PlayOneShot(Pick_sound);

        // From here, Update shows the drop button each frame and stops retargeting carryables
        // until OnclickPdrop clears this.
        Picked_Up = true;

    }

    public void OnclickEat()
    {
        // Removes the object stored by Update's layer 15 branch.
        Destroy(Object_ToEatOrKeyPicked);
        Eat_Button.gameObject.SetActive(false);
        Cartoon_eatingPickandDropSoundsource.PlayOneShot(Cartoon_eatingPickandDropSoundsource.clip);
        Eated_objectsCounter += 1;
        if(FoodAte_Text!=null)
        {
            // The text shows what is still to eat: with MustEatatleat_Count 5 and a counter of 3
            // it shows "2". Past the target it stays at "0".
            if(Eated_objectsCounter<=MustEatatleat_Count)
            {
                FoodAte_Text.text = (MustEatatleat_Count - Eated_objectsCounter).ToString();
            }
            
        }
        // Uses >=, so with a required count of 0 the first meal already sets Eated_Food.
        if (Eated_objectsCounter>=MustEatatleat_Count)
        {
            Eated_Food = true;
        }
       
        Pick_toEat = true;
        // Eating, key pickup and dropping all share a 1 second cooldown that clears Pick_toEat;
        // Picked_Up is cleared by the drop alone, so a carried object stays carried.
        StartCoroutine(Disable_PickforTime());


    }

    /// <summary>
    /// Destroys the key stored by Update's layer 16 branch and counts it.
    /// </summary>
    public void OnclickKeyPicked()
    {
        Destroy(Object_ToEatOrKeyPicked);
        Pick_Key.gameObject.SetActive(false);
        Cartoon_eatingPickandDropSoundsource.PlayOneShot(Pick_sound);
        Numberof_KeysPicked += 1;
        
        // With the first key (count 1), the first particle effect is removed; with the second and
        // later keys (count 2 and up), the second one is removed.
        if (Numberof_KeysPicked <= 1 && ParticleeffectOverOverKey != null)
        {
            Destroy(ParticleeffectOverOverKey.gameObject);
        }
        if(Numberof_KeysPicked>1 && ParticleeffectOverOverKey2 != null)
        {
            Destroy(ParticleeffectOverOverKey2.gameObject);
        }
        Key_Picked = true;
        StartCoroutine(Disable_PickforTime());
    }

    //Drop Picked Object
    public void OnclickPdrop()
    {
        // Frees the object and pushes it along the camera's forward direction with
        // amount_of_force, and gravity brings it down.
        rb_objecttoPick.constraints = RigidbodyConstraints.None;
        rb_objecttoPick.AddForce(Camera.main.transform.forward * amount_of_force);
        rb_objecttoPick.useGravity = true;
        Object_toPick.transform.parent = null;
        drop_button.gameObject.SetActive(false);
        Picked_Up = false;
        // The cooldown hides the drop button after 1 second; if something is picked up again
        // before then, Update shows it again because Picked_Up is true.
        StartCoroutine(Disable_PickforTime());

        // In the scene with build index 13, dropping a banana starts Activating_Oil, which places
        // the oil where Banana_ObjectLevel13 is 3 seconds later, not where it was dropped.
        if(SceneManager.GetActiveScene().buildIndex==13)
        {
            if (Object_toPick.gameObject.tag.Equals("Banana"))
            {
                StartCoroutine(Activating_Oil());

            }

          


        }


        // Any object other than an explosive just plays the drop sound.
        if (!Object_toPick.gameObject.tag.Equals("Explosivee"))
        {
            Cartoon_eatingPickandDropSoundsource.PlayOneShot(Drop_sound);
        }
        else
        {
            Cartoon_eatingPickandDropSoundsource.PlayOneShot(Drop_sound);
            // Dropping an explosive plays the same drop sound and also starts the 2.5 second fuse,
            // then after 2.5 more seconds destroys the dynamite.
            StartCoroutine(Exploding());
        }
       
    }


    // drop tieing
    public void OnclickPdrop_Tie()
    {
        // Tieing works on the serialized Rope_Tobetied, not on Object_toPick. Clearing Rope_Picked
        // stops Update showing Drop_Rope and lets another rope be picked up.
        StartCoroutine(Tieing());
        Drop_Rope.gameObject.SetActive(false);
        Cartoon_eatingPickandDropSoundsource.PlayOneShot(Drop_sound);
        Rope_Picked = false;

    }

    // Opening of Doors
    public void OnclickOpenDoor()
    {
        // The open sound starts 0.5 seconds after the click, through Door_Open_Sound.
        StartCoroutine(Door_Open_Sound());

        // door_3 has its own open controller, and closing it through the Door03 trigger uses
        // close_controller_3.
        if (Door_toOpenClose.transform.name.Equals("door_3"))
        {
            Door_toOpenClose.GetComponent<Animator>().runtimeAnimatorController = open_controllerdoor_3;
        }
        else
        {
            Door_toOpenClose.GetComponent<Animator>().runtimeAnimatorController = open_controller_0;

        }
        Door_toOpenClose.GetComponent<Animator>().enabled = true;
        open_button.gameObject.SetActive(false);
        // The close colliders go active so that walking into one runs OnTriggerEnter, which closes
        // this door.
        close_colliders.SetActive(true);
        Door_opened = true;
    }



    // opening of boxes
    public void OnclickOpenCase()
    {
        // Acts on the case stored by Update's Case branch.
        Open_Case.gameObject.SetActive(false);
        close_colliders.SetActive(true);
        if(Box_OpeningAudiosource!=null)
        {
            Box_OpeningAudiosource.enabled = true;
        }
        if(ParticleeffectOverOverKey!=null)
        {
            // Destroys this GameObject. A destroyed Unity object compares equal to null, so
            // OnclickKeyPicked later skips it.
            Destroy(ParticleeffectOverOverKey);
        }
        Object_ToEatOrKeyPicked.GetComponent<Animator>().enabled = true;
       

        Case_Opened = true;



    }

    // pick up explosives,rope, banana

    public void OnclickPick_banana()
    {
        // Same carry setup as OnclickPick.
        rb_objecttoPick.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
        rb_objecttoPick.useGravity = false;
        Object_toPick.transform.parent = Camera.main.transform;
        Object_toPick.transform.position = Camera.main.transform.position;
        Object_toPick.transform.localRotation = Camera.main.transform.rotation;
        Pick_banana.gameObject.SetActive(false);

        // only if in level 13
        if (SceneManager.GetActiveScene().buildIndex == 13)
        {
            // In the scene with build index 13, the second particle overlay is only hidden, not
            // destroyed.
            ParticleeffectOverOverKey2.gameObject.SetActive(false); // disabling particle overlays
        }

        Cartoon_eatingPickandDropSoundsource.PlayOneShot(Pick_sound);
        Picked_Up = true;

    }
    public void OnclickPick_Explosive()
    {
        rb_objecttoPick.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ;
        rb_objecttoPick.useGravity = false;
        Object_toPick.transform.parent = Camera.main.transform;
        Object_toPick.transform.position = Camera.main.transform.position;
        Object_toPick.transform.localRotation = Camera.main.transform.rotation;
        Pick_Explosive.gameObject.SetActive(false);
        // Hides the first particle overlay when the carried object is tagged Explosivee.
        if(Object_toPick.gameObject.tag.Equals("Explosivee"))
        {
            ParticleeffectOverOverKey.gameObject.SetActive(false);
        }
        
        Cartoon_eatingPickandDropSoundsource.PlayOneShot(Pick_sound);
        Picked_Up = true;

    }
    public void OnclickPick_Rope()
    {

        // The rope is destroyed rather than carried, and Picked_Up stays false, so the hands stay
        // free for other objects.
        Destroy(Object_toPick);
        Pick_rope.gameObject.SetActive(false);
        Cartoon_eatingPickandDropSoundsource.PlayOneShot(Pick_sound);
        Rope_Picked = true;

    }

    // Open Main Door
    public void OnclickOpenDoor_Main()
    {
       
        // GetComponentInParent finds the Animator on the hit object or its nearest ancestor that
        // has one.
        Door_toOpenClose.GetComponentInParent<Animator>().enabled = true;
        open_mainGateButton.gameObject.SetActive(false);
        Main_doorOpened = true;
        Door_opened = true;
        StartCoroutine(Main_Door_Open_Sound());

    }

    // Peek through neighburs holes
    public void OnclickPeek_Button()
    {
        // Plays the peek animation on the serialized peek object and hides the peek marker.
        Objectto_peekthrough.GetComponent<Animator>().enabled = true;
        particle_effectsoverPeekpoint.SetActive(false);
        Peek_nutton.gameObject.SetActive(false);
        // With this cleared, the peek button no longer appears, and the gate button can appear
        // when PlayertoOpen_mainDoor is set.
        NeedtoPeek_first = false;
       StartCoroutine( Neighbour_Controls.Done_withTalking());

        // FindGameObjectWithTag returns one active object tagged Neighbour, and its AudioSource is
        // unmuted.
        GameObject.FindGameObjectWithTag("Neighbour").GetComponent<AudioSource>().mute = false;




    }
    /// <summary>
    /// Realtime waits ignore Time.timeScale. This one lasts as long as the door-close clip, then
    /// stops the animator and lets the open button show again.
    /// </summary>
    IEnumerator Disable_Animator()
    {
        yield return new WaitForSecondsRealtime(Door_close.length);
        Door_toOpenClose.GetComponent<Animator>().enabled = false;
        Door_opened = false;

    }

    /// <summary>
    /// Delays the open sound by 0.5 seconds after the click.
    /// </summary>
    IEnumerator Door_Open_Sound()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        Sound_source.PlayOneShot(Door_open);

    }
    /// <summary>
    /// Both waits are in real time, like the other coroutines here.
    /// </summary>
    IEnumerator Main_Door_Open_Sound()
    {
        yield return new WaitForSecondsRealtime(.5f);
        Sound_source.PlayOneShot(main_door_open);
        yield return new WaitForSecondsRealtime(1.5f);
        Door_opened = false;

    }

    /// <summary>
    /// Ends the 1 second cooldown, letting the eat button show again.
    /// </summary>
    IEnumerator Disable_PickforTime()
    {
        yield return new WaitForSecondsRealtime(1f);
        drop_button.gameObject.SetActive(false);
        Pick_toEat = false;
    }

    // Level 11 corountine

    IEnumerator Exploding()
    {
        // Acts on the serialized Dynamite, not on the dropped object. The explosion appears 2.5
        // seconds after the drop, and Explsion_Occured is set 5 seconds after it.
        yield return new WaitForSecondsRealtime(2.5f);
        Dynamite_Explosion.gameObject.SetActive(true);
        if(ExplosionAudioSource!=null)
        {
            ExplosionAudioSource.enabled = true;
        }
        Dynamite.SetActive(false);
        yield return new WaitForSecondsRealtime(2.5f);
        Destroy(Dynamite);
        Explsion_Occured = true;
    }


    /// <summary>
    /// Shows the rope at once, starts its parent's animator after 2.5 seconds, sets Neighbour_Tied
    /// 5.5 seconds after the click, and turns on the head-hit sound at 6.5 seconds.
    /// </summary>
    IEnumerator Tieing()
    {
        Rope_Tobetied.SetActive(true);
        yield return new WaitForSecondsRealtime(2.5f);
        Rope_Tobetied.transform.parent.gameObject.GetComponent<Animator>().enabled = true;
        yield return new WaitForSecondsRealtime(3f);
        
        Neighbour_Tied = true; // neighbur tied.

        yield return new WaitForSecondsRealtime(1f);
        if (Hitted_HeadSoundSource != null)
        {
            Hitted_HeadSoundSource.enabled = true;
        }


    }


    // Level 13 corountines

    IEnumerator  Activating_Oil()
    {
        // After 3 seconds, the oil is moved to the banana's current position and shown.
        yield return new WaitForSecondsRealtime(3f);
        Oil_Object.transform.position = Banana_ObjectLevel13.transform.position;
        Oil_Object.SetActive(true);

    }


  }
