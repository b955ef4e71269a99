/*
 * Scripts level 2 each frame. It requests player searches at two path points and puts the
 * neighbour to sleep after two path loops. Eating the food reveals the key. With food and key both
 * done, it turns on Level_cleared's clear collider and sets Now, so Level_cleared starts
 * raycasting for the clear object.
 */
using UnityEngine;

public class Level2 : MonoBehaviour
{
    [SerializeField] Game_controller Game_Controls;
    [SerializeField] Neighbour_controller Neighbour_Controls;
    [SerializeField] Neighbour_animationController anim_Neighbour;
    [SerializeField] Searching_forPlayer Searching_Player;
    [SerializeField] Level_cleared Level_Clears;
    [SerializeField] GameObject AddLayer_DoorTo;
    [SerializeField] GameObject Asleep_Neighbour;
    [SerializeField] GameObject Key_ToActivate;
    bool Called_Once;
    bool call_AfterCall;
    bool Call_OnceOnly;

    void Start()
    {

    }
    
    void Update()
    {

        // call_AfterCall alternates, so the offset-4 and offset-8 checkpoints fire in turn. Each
        // fires once per visit even if Count_Length stays there for several frames.
        if (Neighbour_Controls.Count_Length == Neighbour_Controls.Neighbour_Path.Length - 4 && !call_AfterCall)
        {
            Searching_Player.ShouldSearchfor_palyer = true;
            call_AfterCall = true;
        }

        if (Neighbour_Controls.Count_Length == Neighbour_Controls.Neighbour_Path.Length - 8 && call_AfterCall)
        {
            Searching_Player.ShouldSearchfor_palyer = true;
            call_AfterCall = false;
        }

        // Clearing Follow_path inside the block keeps the sleep switch from repeating on later
        // frames.
        if (Neighbour_Controls.Loop_Counter >= 2 && Neighbour_Controls.Follow_path)
        {
            Neighbour_Controls.Follow_path = false;
            Asleep_Neighbour.SetActive(true);
            anim_Neighbour.isrunning = false;
            anim_Neighbour.isidle = true;
            // While the neighbour sleeps the door is on layer 0; the final step moves it to layer
            // 10.
            AddLayer_DoorTo.layer = 0;
        }

        if (Game_Controls.Eated_Food && !Call_OnceOnly)
        {
            Key_ToActivate.SetActive(true);
            Call_OnceOnly = true;
        }

        if(Game_Controls.Key_Picked && Game_Controls.Eated_Food && !Called_Once)
        {
            // Now is what lets Level_cleared's camera raycast look for a Clear_object hit.
            Level_Clears.clear_collider.SetActive(true);
            AddLayer_DoorTo.layer = 10;
            Level_Clears.Now = true;
            Called_Once = true;
        }

       
    }
}
