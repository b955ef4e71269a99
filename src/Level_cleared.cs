/*
 * Handles the level-clear sequence, reached in one of two ways. One is a main-camera raycast of up
 * to 4 units hitting a Clear_object-tagged collider while Now is set; the other is
 * Game_controller.MissionAccomplished. Either path starts an on-screen countdown, particles and a
 * bubble sound. After 2 seconds it shows the objective banner with typewriter text. After delay
 * seconds it opens the cleared panel, stops sounds, disables the player and sets timeScale to 0.
 * Level managers trigger it by setting MissionAccomplished or Now.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level_cleared : MonoBehaviour
{
    public bool Now;
    bool Calledonce;
    bool Cleared_Once;
    [SerializeField] float delay;
    [SerializeField] GameObject Cleared_panel;
    [SerializeField] GameObject Third_Person_Controller;
    [SerializeField] public GameObject clear_collider;
    [SerializeField] Sound_controller Sound_controls;
    [SerializeField] Game_controller Game_controls;

    [SerializeField] float Time_remainingUntoClear;
    [SerializeField] float Call_clearafterT;
    [SerializeField] bool Start_countdown;
    [SerializeField] GameObject Objective_achieved;
    [SerializeField] Text Timer_toBe_displayed;

    [Header("Animated Text")]

    [SerializeField] Text Animatedtext_tobeDisplayed;
    [SerializeField] string Char_array;
    [SerializeField] float speed;
    [SerializeField] int character_index;


    [SerializeField] AudioSource[] audios;
    [SerializeField] AudioSource Typewritersound_source;
    [SerializeField] AudioSource Bubble_switch_source;

    [SerializeField] ParticleSystem Bubble_particlesOnclear;
    bool Cleared_Call;


    // Start is called before the first frame update
    void Start()
    {
        // The countdown and the panel delay both come from Call_clearafterT. With 5, the panel
        // opens after 5 real-time seconds. The countdown uses scaled deltaTime and stops at 0.5.
        Time_remainingUntoClear = Call_clearafterT;
        delay = Call_clearafterT;
        // The serialized audio fields are replaced here. Index 0 is the typewriter sound and index
        // 1 the bubble sound, so this object needs at least two AudioSources.
        audios =  GetComponents<AudioSource>();
        Typewritersound_source = audios[0];
        Bubble_switch_source = audios[1];
        Game_controls= GetComponent<Game_controller>();

     
    }

    // Update is called once per frame
    void Update()
    {
        if (Start_countdown)
        {
            Time_remainingUntoClear -= Time.deltaTime;
            Timer_toBe_displayed.text = Mathf.FloorToInt(Time_remainingUntoClear).ToString();
            if (Time_remainingUntoClear <= 0.5f)
            {
                Start_countdown = false;
            }
        }




        RaycastHit hit;

        // Calledonce keeps the raycast path to a single firing. The MissionAccomplished path also
        // sets it, so no raycast can fire after that path.
        if (Now && !Calledonce &&  Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, 4))
         {
            if (hit.transform.gameObject.tag.Equals("Clear_object"))
            {
                Start_countdown = true;
                Bubble_particlesOnclear.gameObject.SetActive(true);
                Bubble_particlesOnclear.Play();
                StartCoroutine(Activate_objectiveachieved());
                Bubble_switch_source.PlayOneShot(Bubble_switch_source.clip);
                StartCoroutine(Missionaccomplished());
                Calledonce = true;
            }
        }

        if (Game_controls.MissionAccomplished && !Cleared_Call)
        {
            Start_countdown = true;
            Bubble_particlesOnclear.gameObject.SetActive(true);
            Bubble_particlesOnclear.Play();
            StartCoroutine(Activate_objectiveachieved());
            Bubble_switch_source.PlayOneShot(Bubble_switch_source.clip);
            StartCoroutine(Missionaccomplished()); 
            Calledonce = true;
            Cleared_Call = true;
        }
    }

    /// <summary>
    /// WaitForSecondsRealtime ignores timeScale, so the wait still completes after a pause has set
    /// it to 0.
    /// </summary>
    public IEnumerator Missionaccomplished()
    {
        if (!Cleared_Once)
        {
            yield return new WaitForSecondsRealtime(delay);
            Cleared_panel.SetActive(true);
            Sound_controls.StopallSounds = true;
            Objective_achieved.SetActive(false);
            Third_Person_Controller.SetActive(false);
            // GamePlay_UiController.Start resets timeScale to 1 when a scene is loaded again.
            Time.timeScale = 0;
            Cleared_Once = true;
            // Stores 1 under LvlCompleteAdCallDB; this class never reads it.
            PlayerPrefs.SetInt("LvlCompleteAdCallDB", 1);
        }
    }

   IEnumerator Activate_objectiveachieved()
    {
        yield return new WaitForSecondsRealtime(2f);
        Objective_achieved.SetActive(true);
        StartCoroutine(Display_Result());
    }

    /// <summary>
    /// Reveals one more character every speed real-time seconds, with a typewriter click each time.
    /// For "ABC" starting at index 0 the text shows "", "A", "AB", "ABC". The index then exceeds
    /// the length and the loop keeps waiting without changing the text. It uses real time, so it
    /// keeps typing after timeScale is 0.
    /// </summary>
    IEnumerator Display_Result()
    {
        while (true)
        {

            yield return new WaitForSecondsRealtime(speed);
            // The test is > rather than >=, so Substring(0, Length) still runs once and shows the
            // full string.
            if (character_index > Char_array.Length)
            {
                continue;
            }
            else
            {
                Animatedtext_tobeDisplayed.text = Char_array.Substring(0, character_index);
                character_index++;
                Typewritersound_source.PlayOneShot(Typewritersound_source.clip);
            }
        }
    }
}
