using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/* Start button - Activates the Levels_screen. A level button selects the level, the Next button shows the Loading screen and loads it.
   WE will also have a sound source to play the button sound. The call function OnclickLevelsButton.
*/
public class MenuController : MonoBehaviour 
{
    [SerializeField]   // Inspector control
    private GameObject Quit_panel;  // quitpanel displayed bool check Yes or No
    [SerializeField]   // Inspector control
    private GameObject Main_screen;  // Main screen displayed at first, if start button is pressed -> Level_screen active.
    [SerializeField]   // Inspector control
    private GameObject Levels_screen;  // Activated if Start_button is pressed
    [SerializeField]   // Inspector control
    private GameObject Loading_screen;  // Activated after loading button is pressed , Level is loaded on the go.
    [SerializeField]   // Inspector control
    private Button Next_button;   // Next scene button
    [SerializeField]   // Inspector control
    private Image Filling_object;  // filling Image, fillAmount fills the object
    [SerializeField]   // Inspector control
    private Image[] Locked_Textures;   // Houses Texture
    [SerializeField]   // Inspector control
    private float Loading_speed;   // Slider speed speeding filling of fillAmount
    [SerializeField]   // Inspector control
    private int Level_toLoad;  // if we click 'level_1' we call OnclickLevelsButton(int) the value is passed to this member variable.

    [Header("Sound_Controls")]
    [SerializeField]   // Inspector control
    private AudioSource sound_source;  // Audio source component house inside Lvl_controller
    [SerializeField]   // Inspector control
    private AudioClip Button_sound;    // Audio clip houses audio source inside Lvl_controller


    /// <summary>
    /// Static, so it survives scene loads; when true the menu opens straight on the levels screen.
    /// </summary>
    public static bool Calledfrom_LevelsNext; // static variable to be referenced from any class.

    // Start is called before the first frame update
    void Start()
    {
        // Set elsewhere before returning to the menu; it also mutes the click sound in
        // OnclickStartButton.
        if (Calledfrom_LevelsNext == true)
        {
            OnclickStartButton();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /* Exit button displays Quit panel */
    public void OnclickExitButton ()
    {
        Quit_panel.SetActive(true);   // displaying quitpanel
        Main_screen.SetActive(false); // disabling Mainscreen
        Play_buttonSound();  // Playing Clickedbuttonsound
        // Stored on every Exit press, whether or not the player then confirms.
        PlayerPrefs.SetInt("LvlCompleteAdCallDB",1); // this value is stored when exit button is clicked.
    }

    /* Rating, Facebook, Twitter, Instagram */
    public void OnclickRateUs()
    {
        Play_buttonSound();// Playing Clickedbuttonsound
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.neighbourgame");
    }

    public void OnclickSocial_networks (int value)
    {
        Play_buttonSound();// Playing Clickedbuttonsound

        // Any value other than 1 to 3 only plays the click sound.
        if (value == 1)   // if 1, then open facebook 
        {
           Application.OpenURL("https://m.facebook.com/examplestudio/?fref=ts");
        }
        else if (value == 2)
        {
            Application.OpenURL("https://mobile.twitter.com/examplestudio");

        }
        else if (value == 3)
        {
            Application.OpenURL("https://www.instagram.com/examplestudio/?hl=en");
        }
    }


    /* Start button displays Levels_screen active */
    public void OnclickStartButton()
    {
        for (int a = 0; a < Locked_Textures.Length; a++)
        {
            // A missing "LevelNumber" key reads as 0, so level index 0 is always unlocked; a
            // stored 2 unlocks indices 0, 1 and 2.
            if (a <= PlayerPrefs.GetInt("LevelNumber"))  // we need to save level number in Player prefs when each level is completed.
            {
                Locked_Textures[a].gameObject.SetActive(false); // disabling locked houses of unlocked levels
            }
            else {
                Locked_Textures[a].gameObject.SetActive(true);
            }
       }
        Main_screen.SetActive(false); // disabling Mainscreen
        Levels_screen.SetActive(true); // Activating  Levels_screen.
        if (Calledfrom_LevelsNext == false)   // This function will be called in next nutton of loading screen, apart from clicking Start button.
        {
            Play_buttonSound();// Playing Clickedbuttonsound.
        }
    }

    /* Back button displays Main_screen active */
    public void OnclickBackButton ()
    {
        Main_screen.SetActive(true); // Activating  Mainscreen
        Levels_screen.SetActive(false); // disabling Levels_screen.
        Next_button.gameObject.SetActive(false); // disabling Next_button.
        Calledfrom_LevelsNext = false; // making varialbe false; so Playbuttonsound is played.
        Play_buttonSound();// Playing Clickedbuttonbutton.

    }

    /* Yes, No */
    public void OnclickYesButton()
    {
            // On Android the app closes, so the click sound after it is not heard.
            Application.Quit();
        Play_buttonSound();// Playing Clickedbuttonsound
        
    }

    public void OnclickNoButton()
    {
        Quit_panel.SetActive(false); // deactivating quit_panel
        Main_screen.SetActive(true); // Activating Main_screen
        Play_buttonSound();// Playing Clickedbuttonsound

    }

    /* Attach on click function on Levels buttons. */
    public void OnclickLevelsButton (int level_number)
    {
        Level_toLoad = level_number;   // passing value to the member variable to be used for loading level.
        Next_button.gameObject.SetActive(true);  // Activating next button.
        Play_buttonSound();// Playing Clickedbuttonsound
    }

    /* Next button displays Loading_screen with a filling animation, then the selected level is loaded. */
    public void OnclickNextButton()
    {
        Loading_screen.SetActive(true); // Activating Loading_screen
        StartCoroutine(Loading_level());   // Calling Loadng_level function, which fills the object.
        // Cleared so the next menu entry shows the main screen unless something sets it again.
        Calledfrom_LevelsNext = false;
        Play_buttonSound();// Playing Clickedbuttonsound
        // The load starts right away; the fill bar only animates and does not track the real
        // progress.
        SceneManager.LoadSceneAsync(Level_toLoad);
    }

    /* fill function Loading_screen */
     IEnumerator Loading_level ()
     {
        // Never ends; it stops only when this object is destroyed by the scene change.
        while(true)
        {
            yield return new WaitForSecondsRealtime(Loading_speed);
            // Each step adds 0.05, so 20 steps fill the bar; Image.fillAmount is clamped to 1, so
            // it never exceeds 1 and the loop only waits.
            if (Filling_object.fillAmount > 1f)
                continue;
            else
                Filling_object.fillAmount += 0.05f;
        }
     }
    
    /* Play sound function for clicked sound whenever a button is clicked. */
    private void Play_buttonSound()
    {
        sound_source.PlayOneShot(Button_sound);   // using sound from Buttonsound clip.
    }

}
