using UnityEngine;

/* Footstep sound played while the player moves */
public class Looping_soundEffects : MonoBehaviour {
    [SerializeField]   // Inspector control
    private Game_controller G_controls;

    [SerializeField]    // Inspector control
    private GameObject Soundcontroller;
    [SerializeField]    // Inspector control
    private AudioSource[] Soundsources; // Sources from Soundcontroller
    [SerializeField]    // Inspector control
    private AudioSource Sound_source_2; // Second source of Soundcontroller
   

    [SerializeField]    // Inspector control
    private bool iswalking;  // bool to check if walking

    // Start is called before the first frame update
    void Start()
    {
        iswalking = false;
        Soundsources = Soundcontroller.GetComponents<AudioSource>();  // Linking the source with the component
        // Requires at least two AudioSources on Soundcontroller, in Inspector order; index 1 is
        // the footstep source.
        Sound_source_2 = Soundsources[1];
        
    }
    private void Update()
    {
      // On the first moving frame the sound only starts; the volume is set from the next frame on,
      // so the first frame plays at the source's own volume.
      if (ETCInput.GetAxis("Vertical") != 0f)  //if the vertical ETC_Joystick is moved
        {
            if (iswalking == true) {
                if (G_controls.Walking_ongrass == true)
                { 
                // Grass volume is checked every frame, so stepping on or off grass changes it at
                // once.
                Sound_source_2.volume = 0.0123f; // reducing volume when walking over grass
                }
                else
                {
                    Sound_source_2.volume = 0.03f; // volume change
                }
            }
                else if(iswalking == false)
                {
                    iswalking = true;
                    Sound_source_2.Play();
                }
        }
        // Sound stops only when both axes are exactly zero.
        if (ETCInput.GetAxis("Vertical") == 0f && ETCInput.GetAxis("Horizontal") == 0f)  //if both ETC_Joystick axes are 0 (Stop)
        {
            if (iswalking == true) {
                Sound_source_2.Stop();
                iswalking = false;
            }

        }
        // Sideways movement is handled separately because the vertical branch above ignores the
        // horizontal axis.
        if (ETCInput.GetAxis("Vertical") == 0f && ETCInput.GetAxis("Horizontal") > 0f)  //if only the horizontal ETC_Joystick is moved right
        {
            if (iswalking == true) {
                if (G_controls.Walking_ongrass == true)
                {
                Sound_source_2.volume = 0.0123f;
                }
                else
                {
                    Sound_source_2.volume = 0.03f; // volume change
                }
             }
                else if(iswalking == false)
                {
                    iswalking = true;
                    Sound_source_2.Play();
                }
        }
        if (ETCInput.GetAxis("Vertical") == 0f && ETCInput.GetAxis("Horizontal") < 0f)  //if only the horizontal ETC_Joystick is moved left
        {
            if (iswalking == true) {
                if (G_controls.Walking_ongrass == true)
                {
                Sound_source_2.volume = 0.0123f;
                }
                else
                {
                    Sound_source_2.volume = 0.03f; // volume change
                }
            }
                else if(iswalking == false)
                {
                    iswalking = true;
                    Sound_source_2.Play();
                }
        }

    }
    

}
