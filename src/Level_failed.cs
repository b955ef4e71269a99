/*
 * Provides the fail sequence that level managers start as a coroutine. MissionFailed waits the
 * given number of real-time seconds, then opens the failed panel, disables the player, stops
 * sounds through Sound_controller, sets timeScale to 0 and writes a PlayerPrefs flag. Failed_once
 * keeps later coroutine starts from running the sequence again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level_failed : MonoBehaviour
{
    [SerializeField] GameObject Failed_panel;
    [SerializeField] GameObject Third_person_Controller;
    [SerializeField] Sound_controller Sound_controls;
    bool Failed_once;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public IEnumerator MissionFailed(float time)
    {
        if (!Failed_once)
        {
            // A real-time wait, so a time of 0 opens the panel right after the wait yields.
            yield return new WaitForSecondsRealtime(time);
            Failed_panel.SetActive(true);
            Third_person_Controller.SetActive(false);
            Sound_controls.StopallSounds = true;
            Time.timeScale = 0;
            Failed_once = true;
            PlayerPrefs.SetInt("LvlFailedAdCallDB", 1);
        }
    }
}
