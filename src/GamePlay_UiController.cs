/*
 * Runs the in-game pause menu, the end-of-level buttons and the objective and instructions popups.
 * UI buttons call gameplay_buttons with an integer code. Resume (1) and pause (3) pick an entry of
 * gameplay_panels and activate it through shuffle_panel. They also switch the player controller,
 * the joystick and the shared Sound_controller.StopallSounds flag, and set Time.timeScale to 1 or
 * 0. The popup handlers show or hide one GameObject and turn the joystick off while it is open.
 * Every handler plays the click sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GamePlay_UiController : MonoBehaviour
{
    [SerializeField] Sound_controller Allsound_sources;
    [SerializeField] Mission_objective M_objectiveScript;
    [SerializeField] AudioSource sound_source;
    [SerializeField] AudioClip button_sound;
    [SerializeField] GameObject[] gameplay_panels;
    [SerializeField] GameObject Mission_objective;
    [SerializeField] GameObject Mission_objective_dubara;
    [SerializeField] GameObject Instructions;
    [SerializeField] GameObject Third_Person_Controller;
    public ETCJoystick Joistick;
    /// <summary>
    /// Index of the only gameplay_panels entry that shuffle_panel leaves active: 0 during play, 1
    /// while paused.
    /// </summary>
    int panel_number;

    public bool ActivateSound_onresume;

    // Start is called before the first frame update
    void Start()
    {
        // Time.timeScale is static and survives scene loads. A retry or home load made while
        // paused, or after a level end, would otherwise start frozen at 0.
        Time.timeScale = 1;
        panel_number = 0;
        shuffle_panel();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void gameplay_buttons(int value)
    {
        if (value == 1)
        {
            // resume
            

            soundon_buttonclick();
            panel_number = 0;
            shuffle_panel();
            // Set true on every resume; nothing in this class sets it back to false.
            ActivateSound_onresume = true;
            Allsound_sources.StopallSounds = false;
            Third_Person_Controller.gameObject.SetActive(true);
            Joistick.activated = true;
            Time.timeScale = 1;
        }
        else if (value == 2)
        {
            // retry
            soundon_buttonclick();
            // Retry reloads the current scene by its build index, so all level state starts fresh.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
        else if (value == 3)
        {
            soundon_buttonclick();
            panel_number = 1;
            shuffle_panel();
            Third_Person_Controller.SetActive(false);
            Allsound_sources.StopallSounds = true;
            Time.timeScale = 0;
            // Stores 1 under PauseAdCallDB on every pause; this class never reads or clears it.
            PlayerPrefs.SetInt("PauseAdCallDB", 1);
            
        }
        else if(value == 4)
        {
            // go to home
            soundon_buttonclick();
            SceneManager.LoadScene(0);

        }
        else if (value == 5)
        {
            // On press next
            soundon_buttonclick();
            MenuController.Calledfrom_LevelsNext = true;

            // The saved progress rises only when the player finishes the highest unlocked level.
            // Build index minus one is the level number. In scene 3 with LevelNumber 2, it becomes
            // 3. Replaying scene 2 leaves it at 2.
            if (SceneManager.GetActiveScene().buildIndex - 1 == PlayerPrefs.GetInt("LevelNumber"))
            {
                PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber") + 1);
            }

            SceneManager.LoadSceneAsync(0);
        }
        else
        {
            // Any code other than 1 to 5 only plays the click.
            soundon_buttonclick();
        }
    }

    public void shuffle_panel()
    {
        // A panel_number outside the array leaves every panel inactive.
        for (int i = 0; i < gameplay_panels.Length; i++)
        {
            if (i == panel_number)
            {
                gameplay_panels[i].SetActive(true);

            }
            else
            {
                gameplay_panels[i].SetActive(false);
            }
        }
    }

    public void soundon_buttonclick()
    {
        sound_source.PlayOneShot(button_sound);
    }

    public void OnClickCloseBUtton()
    {
        Mission_objective.SetActive(false);
        Joistick.activated = true;
        soundon_buttonclick();
        // Skip runs after the popup is hidden and the joystick is re-enabled.
        M_objectiveScript.Skip();
    }

    public void OnClickObjectiveBUtton()
    {
        Mission_objective_dubara.SetActive(true);
        Joistick.activated = false;
        soundon_buttonclick();
    }

    public void OnClickCloseDubaraButton()
    {
        Mission_objective_dubara.SetActive(false);
        Joistick.activated = true;
        soundon_buttonclick();
    }

    public void OnClickInstrButton()
    {
        Instructions.SetActive(true);
        Joistick.activated = false;
        soundon_buttonclick();
    }

    public void OnClickCloseInstrButton()
    {
        Instructions.SetActive(false);
        Joistick.activated = true;
        soundon_buttonclick();

    }
}
