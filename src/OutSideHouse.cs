using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/* Attach to an Empty gameobject in the outsidearea. Counts the objects thrown outside and shows how many are left in a UiText.
 */

public class OutSideHouse : MonoBehaviour {
    /// <summary>
    /// One shared flag, so any second object within 6.5 seconds of the last count is not counted.
    /// </summary>
    private bool DontRepeat;     // to prevent a count of an object multiple times when hits several points of his collider (unity works in 3d space. )
    public int Counting_objects;   // How many objectsthrown
    [SerializeField]   // Inspector control
    private Text Objectsto_ThrowText;  // Displaying the text in ui
    [SerializeField]   // Inspector control
    private int Number_Objectstothrow;   // Number of objects to throw
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OnTriggerEnter (Collider col)
    {
        if (DontRepeat == false && col.gameObject.layer == 9)   // only the object is not repetitive and the object's layer is 9 then the count of objects increament by 1.
        {
            StartCoroutine(Resset());
            Counting_objects++;
            // Counting goes on past the target, but the text stops at 0 and never shows a negative
            // count.
            if (Objectsto_ThrowText != null && Counting_objects <= Number_Objectstothrow)  // if text is attached and objects are left to throw
            {


                Objectsto_ThrowText.text = (Number_Objectstothrow - Counting_objects).ToString();   // then the text displays the number of objects still to throw.

            }
            DontRepeat = true;  // to prevent counting repetition
        }
    }

    IEnumerator Resset()
    {
        yield return new WaitForSecondsRealtime(6.5f);
        DontRepeat = false;
    }
}
