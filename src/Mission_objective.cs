using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/* Attach to MissionText in the MissionScene. 
Displays the text letter by letter with a typewriter sound; Skip shows it whole.
 */
public class Mission_objective : MonoBehaviour {
    [SerializeField]   // Inspector control
    private Text text_tobeDisplayed;  // Text displaying
    [SerializeField]   // Inspector control
    private string Char_array;  // Text to be displayed
    [SerializeField]   // Inspector control
    private float speed;   // SPeed
    [SerializeField]   // Inspector control
    private int character_index; //  index for displaying each character per speed

    [SerializeField]   // Inspector control
    private AudioSource[] audios;    // Audio sources
    [SerializeField]   // Inspector control
    private AudioSource Typewritersound_source;  // Typewritersound source

    // Start is called before the first frame update
    void Start()
    {
        audios = GetComponents<AudioSource>();
        // Requires at least two AudioSources on this object; index 1 is the typewriter source.
        Typewritersound_source = audios[1];  // attaching audios[1] to typewritersound_source to be used
        StartCoroutine(Display_Result());   // function with speed delay for displaying text
    }

    IEnumerator Display_Result()
    {
        while(true)
        {
            yield return new WaitForSecondsRealtime(speed);   // wait for speed sec -> next char
            // Index runs 0 to Length, so the whole text is shown at index Length; after that the
            // loop keeps waiting without sound.
            if (character_index > Char_array.Length)  // if index is greater than length then restart the loop to prevent showing extra characters
                continue;
            else
            {
                // Substring(0, i) shows the first i characters; index 0 shows an empty text on the
                // first tick.
                text_tobeDisplayed.text = Char_array.Substring(0, character_index);  // taking substring and displaying this char 
                character_index += 1;   // increament the index so the next letter is displayed.
                Typewritersound_source.PlayOneShot(Typewritersound_source.clip);  // playing typewriter sound for each letter display.
            }

        }
    }

    public void Skip ()
    {
        // The next tick shows the whole text with one last typewriter click.
        character_index = Char_array.Length;   // jump the index to the end so the whole text is displayed
    }
}
