using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level10_manager : MonoBehaviour
{
    [SerializeField] Game_controller Game_controls;

    bool CalledOnce;



    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Three real seconds after the neighbour is tied, MissionAccomplished is set, and
        // Level_cleared then runs the clear screen.
        if (Game_controls.Neighbour_Tied && !CalledOnce)
        {
            StartCoroutine(Quick_Finish());
            CalledOnce = true;
        }

    }

    IEnumerator Quick_Finish()
    {
        yield return new WaitForSecondsRealtime(3);
        Game_controls.MissionAccomplished = true;
    }
}
