/*
 * Moves the object along Dino_Path in an endless loop and eases its rotation toward the current
 * point. Once it is within 3 units of that point, it switches to the next one.
 */
using UnityEngine;
using UnityEngine.UI;

public class Plane_movement : MonoBehaviour
{
    [SerializeField]
    [Header("Transforms")]
    Transform[] Dino_Path;
    [SerializeField]
    float Speed;
    int Count_Length;
    // Start is called before the first frame update
    void Start()
    {
        // Count_Length counts the points left, so the current index is Length minus Count_Length.
        // With 3 points, the counts 3, 2, 1 give indices 0, 1, 2; the count then reaches 0 and is
        // reset to 3, which gives index 0 again.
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
            Count_Length -= 1;
            if (Count_Length <= 0)
            {
                Count_Length = Dino_Path.Length;
            }
        }
    }
}
