/*
 * Scripts level 3. Start launches two independent timers. One hides the neighbour child after
 * Time_toDeactivateNeighbour. The other shows it again after Time_re_activateNeighbourChild, hides
 * the sleeping neighbour, and requests a search 2.5 seconds later. Both run from the same moment,
 * so the re-activate time must be the larger. With values 4 and 2, the child is shown at 2 and
 * hidden for good at 4. Update requests searches at five alternating path checkpoints, and after
 * two loops stops the neighbour's path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Level3_Manager : MonoBehaviour
{
    [SerializeField] Neighbour_controller Neighbour_Controls;
    [SerializeField] float Time_toDeactivateNeighbour;
    [SerializeField] float Time_re_activateNeighbourChild;
    [SerializeField] Searching_forPlayer Player_search;
    [SerializeField] Game_controller Game_Controls;
    [SerializeField] GameObject Sleeping_nerighbour;
    [SerializeField] GameObject Neighbour_child;
    [SerializeField] bool CallClear;
    [SerializeField] Level_cleared Level_clears;

    /// <summary>
    /// Starting true lets the offset-3, offset-11 and offset-17 checkpoints (which need true) fire
    /// before the offset-6 and offset-13 ones.
    /// </summary>
    [SerializeField] bool CalledOnce =  true;
    void Start()
    {
        StartCoroutine(DeactivateNeighbourChild());
        StartCoroutine(ActivateNeighbourChild());
    }

    void Update()
    {
        if (Neighbour_Controls.Count_Length == Neighbour_Controls.Neighbour_Path.Length - 3)
        {
            if (CalledOnce == true)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = false;
            }
        }
        else if (Neighbour_Controls.Count_Length == Neighbour_Controls.Neighbour_Path.Length - 6)
        {
            if (CalledOnce == false)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = true;
            }
        }

        else if (Neighbour_Controls.Count_Length == Neighbour_Controls.Neighbour_Path.Length - 11)
        {
            if (CalledOnce == true)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = false;
            }
        }
        else if (Neighbour_Controls.Count_Length == Neighbour_Controls.Neighbour_Path.Length - 13)
        {
            if (CalledOnce == false)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = true;
            }
        }

        else if (Neighbour_Controls.Count_Length == Neighbour_Controls.Neighbour_Path.Length - 17)
        {
            if (CalledOnce == true)
            {
                Player_search.ShouldSearchfor_palyer = true;
                CalledOnce = false;
            }
        }


        else if (Neighbour_Controls.Loop_Counter >= 2 && CallClear == false)
        {
            Player_search.ShouldSearchfor_palyer = true;
            StartCoroutine(ActivateClear_Colliders());
            CallClear = true;
        }
    }

    IEnumerator DeactivateNeighbourChild()
    {
        yield return new WaitForSecondsRealtime(Time_toDeactivateNeighbour);
        Neighbour_child.SetActive(false);
    }

    IEnumerator ActivateNeighbourChild()
    {
        yield return new WaitForSecondsRealtime(Time_re_activateNeighbourChild);
        Neighbour_child.SetActive(true);
        Sleeping_nerighbour.SetActive(false);
        // Another search is requested 2.5 seconds after the child reappears.
        yield return new WaitForSecondsRealtime(2.5f);
        Player_search.ShouldSearchfor_palyer = true;

    }

    /// <summary>
    /// Follow_path is cleared 5 real-time seconds after the clear branch fires.
    /// </summary>
    IEnumerator ActivateClear_Colliders()
    {
        yield return new WaitForSecondsRealtime(5);
        Neighbour_Controls.Follow_path = false;
    }
}
