using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/* This script will house all the bools related to animation and sound. 
 */
public class Neighbour_animationController : MonoBehaviour {
    [SerializeField]   // Inspector control
    private Game_controller Player_controls;  // accessing Player functions
    [SerializeField]   // Inspector control
    private Neighbour_controller Neighbour_controls;  // accessing Neighbour functions
    [SerializeField]   // Inspector control
    private Level_failed level_getfailed; // accessing LevelFailed functions




    public bool iswalking;  // Checking if Neighbour is walking
    public bool isrunning;  // Checking if Neighbour is running
    public bool isidle;   // Checking if Neighbour is idle
    public bool isfollowingplayer;   // Checking if Neighbour is following the Player
    public bool istalking_onPhone;   // Checking if the Neighbour is talking on the phone
    public bool Sound_played;    // Checking if sound played to be checked to play the sound for only 1 time
    public bool Walk_towardsPlayer;   // When player is spotted, Neighbour walk towards the player
    public bool isPunching;   // Checking when Player gets punched to play th probpunch sound.

    private Animation animation_source;    // source container

    [SerializeField]   // Inspector control
    private AnimationClip walking_anim;   // Walking animation
    [SerializeField]   // Inspector control
    private AnimationClip running_anim;  // Running animation
    [SerializeField]   // Inspector control
    private AnimationClip idle_anim;  // idle animation
    [SerializeField]   // Inspector control
    private AnimationClip talking_onphone_anim;  // Talking on phone animation
    [SerializeField]   // Inspector control
    private AnimationClip Pointing_anim;    // Pointing at player animation
    [SerializeField]   // Inspector control
    private AnimationClip Kicking_anim;    // Kicking player animation
    [SerializeField]   // Inspector control
    private AnimationClip Punching_anim;    // Punching player animation
    [SerializeField]   // Inspector control
    private AnimationClip Slipping_anim;   // Animation for falling slipping the banana skin
    


    [SerializeField]   // Inspector control
    private AudioSource[] sound_sources;    // all audio_source set here
    [SerializeField]   // Inspector control
    private AudioSource running_soundsource;   // Running audio source
    [SerializeField]   // Inspector control
    private AudioSource talking_onPhoneSoundsource;   // Talking on phone audio source
    [SerializeField]   // Inspector control
    private AudioSource punching_sounsource;    // Punching Player sound is played
    [SerializeField]   // Inspector control
    private AudioSource Hello_thereSoundsource;     // Pointing on player sound is played
    [SerializeField]   // Inspector control
    private AudioClip Walking_sound;    // Walking sound
    [SerializeField]   // Inspector control
    private AudioClip running_sound;    // Running sound
    [SerializeField]   // Inspector control
    private AudioClip talking_onphone_sound;    // Talking on Phone sound
    [SerializeField]   // Inspector control
    private AudioClip punching_sound;    // Punching sound
    [SerializeField]   // Inspector control
    private AudioClip Hello_there_sound;  // Pointing at player sound
    [SerializeField]   // Inspector control
    private float Let_himPunched_forT;  // This value will be passed to the LevelFailed to set timer for displaying whenLevel is failed.  
    // Start is called before the first frame update
    void Start()
    {
        animation_source = GetComponentInChildren<Animation>();  // attaching animation script
        // The punch clip plays at five times normal speed.
        animation_source[Punching_anim.name].speed = 5f;    // Speed of the anim set.
        // Needs at least five AudioSources in Inspector order; index 2 is not used here.
        sound_sources = GetComponents<AudioSource>();  // attaching audiosource script
        talking_onPhoneSoundsource = sound_sources[0];  // index specific for setting up the audio source getcomponent takes them in order they set in the inspector tab.
        running_soundsource = sound_sources[1];
        punching_sounsource = sound_sources[3];
        Hello_thereSoundsource = sound_sources[4]; // setting the audio sources to show in the inspector panel.
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The if/else order sets the priority: idle, then walking, running, phone, punching; only the
    /// first true flag plays.
    /// </summary>
    private void LateUpdate()   // function executed after update is executed. Character movement is done, we need to check wether its moved or not to haven the sound and anim sync
    {
        if (isidle == true)   //if neighbour is idle
        {
            animation_source.Play(idle_anim.name);   // play idle anim
            if (Sound_played == false)           // if sound has not played
            {
                for (int a = 0; a < sound_sources.Length; a++)
                {
                    // PlayOneShot with a null clip plays nothing, so this branch only sets the
                    // flags for idle.
                    sound_sources[a].PlayOneShot(null);   // play no clip on each audio source
                }
                Sound_played = true;           // change the bool to prevent playing the sound again and again
                // A zero wait clears Sound_played on the next frame, so this runs every frame
                // while idle.
                StartCoroutine(Wait_untilSoundisPlayed(0f));   // after the time specified the sound will be played once again if neighbour is idle. unchanges state the anim and sound won't conflict with each other.
            }
        }
        else if (iswalking == true)      // if neighbour is walking
        {
            animation_source.Play(walking_anim.name);   // Play walking anim
            if (Sound_played == false)    // if sound has not played
            {
                // Only enables the running source; the wait uses the length of Walking_sound.
                running_soundsource.enabled = true; // for now we dont have walking sound, so we use running audio source.
                Sound_played = true;   // change the bool to prevent playing the sound again and again
                StartCoroutine(Wait_untilSoundisPlayed(Walking_sound.length));   // after the time specified the sound will be played once again if neighbour is walking. unchanges state the anim and sound won't conflict with each other.
            }
        }
        else if (isrunning == true)  // If Neighbour is running
        {
            animation_source.Play(running_anim.name);   // play Running anim
            if (Sound_played == false)   // if sound has not played
            {
                // Stops the phone audio, which can still be playing when the state turns to
                // running.
                talking_onPhoneSoundsource.Stop();   // stopping talking on phone audio source because it was already played and was still running when state changes to running
                running_soundsource.Play();   // Play the Running audio source
                Sound_played = true;   // change the bool to prevent playing the sound again and again
                StartCoroutine(Wait_untilSoundisPlayed(running_sound.length));   // after the time specified the sound will be played once again if neighbour is running. unchanges state the anim and sound won't conflict with each other.
            }
        }
        else if (istalking_onPhone == true)    // if Neighbour is talking on the phone
        {
            animation_source.Play(talking_onphone_anim.name);    // play talking on phone anim
            // No phone sound while the player still has to peek first, but the phone animation
            // still plays.
            if (Sound_played == false && Player_controls.NeedtoPeek_first == false)   // if sound is not played && Player doesnt need to peek first
            {
                talking_onPhoneSoundsource.PlayOneShot(talking_onphone_sound);    // play talking on phone sound
                Sound_played = true;     // change the bool to prevent playing the sound again and again
                StartCoroutine(Wait_untilSoundisPlayed(talking_onphone_sound.length));   // after the time specified the sound will be played once again if neighbour is talking on the phone. unchanges state the anim and sound won't conflict with each other.
            }
        }
        else if (isPunching == true)      // if the neighbour is punching the player
        {
            // Both sources stop every frame while punching, not only once.
            running_soundsource.Stop();   // stop running source
            talking_onPhoneSoundsource.Stop();   // stop talking on phone source
            if (Sound_played == false)    // if sound has not played
            {
                punching_sounsource.PlayOneShot(punching_sound);  // play punching sound.
                Sound_played = true;   // change the bool to prevent playing the sound again and again
                StartCoroutine(Wait_untilSoundisPlayed(punching_sound.length));   // after the time specified the sound will be played once again if neighbour is PUnching. unchanges state the anim and sound won't conflict with each other.
            }
        }
    }

    /// <summary>
    /// Sound_played is shared, so a state change before the wait ends delays the new state's sound
    /// until then.
    /// </summary>
    IEnumerator Wait_untilSoundisPlayed(float time)    // the sound is played back again, so to check if the current anim is playing if the sound is still playing and making it only one time sound not a loop sound.
    {
        yield return new WaitForSecondsRealtime(time);  // in seconds mentioned wait.
        Sound_played = false;   // then the sound is played back with the change in the anim.
    }

    public IEnumerator Player_spotted ()   //Coroutine After Searching for player script, when spotted this method is called
    {
        // All movement flags are cleared so LateUpdate does not replace the pointing animation.
        isidle = false;    // changing bool to false to prevent playing idle at the same time.
        iswalking = false;   // changing bool to false to prevent playing walking at the same time.
        isrunning = false;   // changing bool to false to prevent playing running at the same time.
        istalking_onPhone = false;   // changing bool to false to prevent playing talking on phone at the same time.
        
        Hello_thereSoundsource.PlayOneShot(Hello_there_sound);   // playing pointing sound
        animation_source.Play(Pointing_anim.name);   // playing pointing anim
        // Waits one second less than the pointing clip; a clip shorter than one second gives a
        // negative wait, which returns on the next frame.
        yield return new WaitForSecondsRealtime(Pointing_anim.length - 1);  // wait for pointing anim to finish -1 gets finished faster, because the character might be hidden behind this person. so we need to show him faster.
        // Only catches the player on the same floor; on another floor the level fails at once.
        if (Neighbour_controls.Neighbour_On_Floor == Player_controls.Player_On_Floor) // if both player and neighbour are in same level.
        {
            Neighbour_controls.Walk_towardsPlayer = true;   // making neighbour to walk towards the player.
            isrunning = true;   // makes the Running anim possible.

        }
        else    // if they are on different floor.
        {
            // Three seconds less than the punch delay, since there is no walk and kick before it.
            StartCoroutine(level_getfailed.MissionFailed(Let_himPunched_forT-3f));  // starting sequence for punching and failing the level.
        }
    }

    public IEnumerator Neighbour_KickingPlayer()  // kick sequence.
    {
        isrunning = false;   // isrunning bool to false to prevent running anim.
        isidle = false;    // making isidle bool false, so when walking towrds player, we need to play 1 anim.
        iswalking = false;   // making iswalking bool to false, so when walking towrds player, we need to play 1 anim.
        istalking_onPhone = false;   // making istalking_onphone bool to false, so when walking towrds player, we need to play 1 anim.
        animation_source.Play(Kicking_anim.name);    // playing kick anim
        // The punch starts one second before the kick clip ends.
        yield return new WaitForSecondsRealtime(Kicking_anim.length - 1);  // wait for kick anim to finish
        animation_source.Play(Punching_anim.name);  // play punch anim
        // Set after the punch animation starts; LateUpdate then plays the punch sound once per
        // punch clip length.
        isPunching = true;   // then make a bool check to true to play the punch sound in the lateupdate function.
        StartCoroutine(level_getfailed.MissionFailed(Let_himPunched_forT));  // starting sequence for levelfailed.
    }
    
}
