/*
 * Walks the object through the Dino_Path waypoints in order, turning gradually toward the current
 * one and looping back to the first after the last. The walk clip is replayed each frame, at speed
 * 5 when IsCat is set and 2 otherwise.
 */
using UnityEngine;

public class Cat : MonoBehaviour
{
    [Header("Animation Clips")]
    [SerializeField] private AnimationClip Walk;

    [Header("Animation Clips")]
    [SerializeField] private AnimationClip idle;


    private Animation animation_source;

    [Header("Transforms")]
    [SerializeField] private Transform[] Dino_Path;

    [SerializeField] private float Speed;

    private int Count_Length;


    public bool IsCat;

    void Start()
    {
        animation_source = GetComponent<Animation>();
        // Count_Length counts the waypoints left, so Dino_Path.Length - Count_Length is the
        // current target index.
        Count_Length = Dino_Path.Length;

        if (IsCat == true)
        {
            animation_source[Walk.name].speed = 5;
        }

        else
        {
            animation_source[Walk.name].speed = 2;
        }
    }

    void Update()
    {
        
        float step = (Speed * Time.deltaTime);
        transform.position = Vector3.MoveTowards(transform.position, Dino_Path[Dino_Path.Length - Count_Length].position, step);
        Vector3 pos = Dino_Path[Dino_Path.Length - Count_Length].position;
        var rotation = Quaternion.LookRotation(pos - transform.position, Vector3.up);
        // Each frame the rotation covers a deltaTime fraction of the remaining angle, so turns
        // ease in.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime);
        if (Vector3.Distance(transform.position, Dino_Path[Dino_Path.Length - Count_Length].position) < 1f)
        {
            // With 4 waypoints, Count_Length goes 4, 3, 2, 1 (indices 0 to 3) and then resets to
            // 4.
            Count_Length--;

            if (Count_Length <= 0)
            {
                Count_Length = Dino_Path.Length;
            }
        }

 }

    private void LateUpdate()
    {
        animation_source.Play(Walk.name);
    }

}
