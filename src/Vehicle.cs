/*
 * Drives the object endlessly along Dino_Path, easing its rotation toward the current point and
 * moving on to the next once within 3 units.
 */
using UnityEngine;

public class Vehicle : MonoBehaviour
{
    [SerializeField]
    [Header("If_Vehicle")]
    GameObject[] Auto_matics;

    [SerializeField]
    [Header("Transforms")]
    Transform[] Dino_Path;
    [SerializeField]
    float Speed;
    int Count_Length;
    // Start is called before the first frame update
    void Start()
    {
        // The countdown starts at Length, which selects index 0. An empty Dino_Path makes the
        // index lookup throw.
        Count_Length = Dino_Path.Length;
    }
    void Update()
    {
        float Step = Speed * Time.deltaTime;
        transform.position = Vector3.MoveTowards(transform.position, Dino_Path[Dino_Path.Length - Count_Length].position, Step);

        Vector3 targetPosition = Dino_Path[Dino_Path.Length - Count_Length].position;
        Quaternion Rotator_towardsTarget = Quaternion.LookRotation((targetPosition - transform.position), Vector3.up);


        transform.rotation = Quaternion.Slerp(transform.rotation, Rotator_towardsTarget, Time.deltaTime);

        if (Vector3.Distance(transform.position, Dino_Path[Dino_Path.Length - Count_Length].position) < 3f)
        {
            // After the last point the countdown hits 0 and is reset, which returns the object to
            // the first point.
            Count_Length -= 1;
            if (Count_Length <= 0)
            {
                Count_Length = Dino_Path.Length;
            }
        }
    }
}
