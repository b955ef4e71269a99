using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/* We need outsidethrowing script. Clear_objective should be: Open the case, throw 1 object.
 */
public class Level9_Manager : MonoBehaviour {
    [SerializeField]   // Inspector control
    private OutSideHouse Outside_Throwing;
    private bool Call_Once;
    [SerializeField]   // Inspector control
    private Game_controller Game_controls;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Both goals are checked every frame, so they can be met in either order.
        if(Game_controls.Case_Opened == true && Outside_Throwing.Counting_objects >= 1 && Call_Once == false)
        {
            StartCoroutine(Quick_Finish());
            Call_Once = true;

        }
    }
    private IEnumerator Quick_Finish()
    {
        // Realtime wait, unaffected by Time.timeScale.
        yield return new WaitForSecondsRealtime(3);

        Game_controls.MissionAccomplished = true;
    }
}
