/*
 * Finishes level 5 three real-time seconds after both the key is picked and the food is eaten.
 * Once the key is picked it also puts the AddLayer_to object on layer 10.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level5_manager : MonoBehaviour
{
    [SerializeField] Neighbour_controller Neighbour_controls;
    [SerializeField] Searching_forPlayer Player_search;
    [SerializeField] Level_cleared Level_clears;
    [SerializeField] Game_controller Game_controls;
    [SerializeField] GameObject AddLayer_to;
    bool Call_Once;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The layer is reassigned on every frame while Key_Picked stays true.
        if(Game_controls.Key_Picked)
            AddLayer_to.layer = 10;

        // Call_Once keeps the finish coroutine from starting on every frame the two flags stay
        // true.
        if (Game_controls.Key_Picked && Game_controls.Eated_Food)
        {
            if (!Call_Once)
            {
                StartCoroutine(Quick_Finish());
                Call_Once = true;
            }

        }

    }

    IEnumerator Quick_Finish()
    {
        yield return new WaitForSecondsRealtime(3);
        Game_controls.MissionAccomplished = true;
    }

}
