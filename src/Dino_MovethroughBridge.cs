/*
 * Moves the object through the Dino_Path waypoints in order, easing its rotation toward each
 * target and wrapping back to the first after the last. Count_Length counts down the waypoints
 * left, so Dino_Path.Length - Count_Length indexes the current target.
 */
using UnityEngine;

public class Dino_MovethroughBridge : MonoBehaviour
{
    [Header("Vehicles")]
    [SerializeField] private GameObject[] Vehicle_tomove;
    [Header("Transforms")]
    [SerializeField] private Transform[] Dino_Path;

    [SerializeField] private float Speed;

    private int Count_Length;

   
    void Start()
    {
        Count_Length = Dino_Path.Length;
    }

    void Update()
    {
       
        
        float step = (Speed * Time.deltaTime);
        transform.position = Vector3.MoveTowards(transform.position, Dino_Path[Dino_Path.Length - Count_Length].position, step);
        Vector3 pos = Dino_Path[Dino_Path.Length - Count_Length].position;
        var rotation = Quaternion.LookRotation(pos - transform.position, Vector3.up);
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime);
        // A waypoint counts as reached within 3 units, so the next target is taken before the
        // exact point.
        if (Vector3.Distance(transform.position, Dino_Path[Dino_Path.Length - Count_Length].position) < 3)
        {
            Count_Length--;

            if (Count_Length <= 0)
            {
                // With 3 waypoints, the indices go 0, 1, 2 and then back to 0.
                Count_Length = Dino_Path.Length;
            }
        }

    }

}
