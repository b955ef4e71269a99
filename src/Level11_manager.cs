/*
 * Watches two level 11 triggers each frame. Game_controller.Door_Found ends the level three
 * real-time seconds later. Once OutSideHouse counts at least 11 thrown objects, a second coroutine
 * waits two seconds, enables the baby voice source, raises Sound_played and moves the door object
 * to the Default layer. Each trigger has its own latch, so each coroutine starts once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level11_manager : MonoBehaviour
{
    [SerializeField] Game_controller Game_controls;
    [SerializeField] Neighbour_controller Neighbour_controls;
    [SerializeField] Searching_forPlayer Player_search;
    [SerializeField] OutSideHouse Outside_Throwing;
    [SerializeField] AudioSource Baby_Voice_Source;

    bool Call_Once;
    bool Only_OnePicked;
    bool CalledOnce;
    public bool Sound_played;
    [SerializeField] GameObject Door_toRemovelayer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (Game_controls.Door_Found && !CalledOnce)
        {
            StartCoroutine(Quick_Finish());
            CalledOnce = true;
        }


        // The check is >= rather than ==, so a count that jumps past 11 in one frame still
        // triggers.
        if(Outside_Throwing.Counting_objects >= 11 && !Call_Once)
        {
            StartCoroutine(Objects_Thrown());
            Call_Once = true;
        }

    }

    IEnumerator Quick_Finish()
    {
        yield return new WaitForSecondsRealtime(3);
        Game_controls.MissionAccomplished = true;
    }

   

    IEnumerator Objects_Thrown()
    {
        yield return new WaitForSecondsRealtime(2);
        Baby_Voice_Source.enabled = true;
        Sound_played = true;
        // Layer 0 is Unity's Default layer.
        Door_toRemovelayer.layer = 0;
    }
}
