/*
 * Orbits the object around rotationCenter about the world up axis.
 */
using UnityEngine;

public class CFX_Demo_RotateCamera : MonoBehaviour
{
    public Transform rotationCenter;
    public float speed = 30.0f;

    /// <summary>
    /// Static, so this one flag pauses every instance.
    /// </summary>
    public static bool rotating = true;

    void Update()
    {
        if (rotating)
            transform.RotateAround(rotationCenter.position, Vector3.up, speed * Time.deltaTime);
    }
}
