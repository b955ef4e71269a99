/*
 * While StopallSounds is set, mutes every active AudioSource except those on objects named
 * Sound_Controller. Once the UI controller raises ActivateSound_onresume, it unmutes them a single
 * time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sound_controller : MonoBehaviour
{
    [SerializeField]
    GamePlay_UiController GamePlay_buttonsControls;

    public bool StopallSounds;

    AudioSource[] allaudiosource;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (StopallSounds)
        {
            // The scan runs every frame, so sources that appear while muted are muted as well.
            allaudiosource = Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
            foreach (AudioSource sound in allaudiosource)
            {
                if (!sound.transform.name.Equals("Sound_Controller"))
                {
                    sound.mute = true;
                }
            }
        }
        else
        {
            if (GamePlay_buttonsControls.ActivateSound_onresume)
            {
                allaudiosource = Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
                foreach (AudioSource sound in allaudiosource)
                {
                    if (!sound.transform.name.Equals("Sound_Controller"))
                    {
                        sound.mute = false;
                        print("Hey");
                    }
                }
                // Clearing the flag makes the unmute run once. It runs again only when the UI
                // controller sets the flag anew.
                GamePlay_buttonsControls.ActivateSound_onresume = false;

            }
        }
    }
}
