// Stand-in for the Easy Touch Controls plug-in's joystick and input: the host moves the stick's two
// axes as a finger would.
using System.Linq;
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public bool activated = true;
    /// <summary> Where the finger holds the stick, each from -1 to 1. </summary>
    public float axisX, axisY;
}

public static class ETCInput
{
    /// <summary> "Horizontal" or "Vertical" of the activated joystick; 0 while none is activated. </summary>
    public static float GetAxis(string axisName)
    {
        var stick = Object.FindObjectsOfType(typeof(ETCJoystick)).Cast<ETCJoystick>().FirstOrDefault(j => j.enabled && j.activated);
        if (stick == null) return 0;
        return axisName == "Horizontal" ? stick.axisX : axisName == "Vertical" ? stick.axisY : 0;
    }
}
