// Stand-in for Unity's PlayerPrefs (in memory), Application, Debug, and the attributes and enums
// that the scripts name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        /// <summary> Logs the address; nothing is opened. </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        /// <summary> Stops the host's frame loop. </summary>
        public static void Quit() => Host.quit = true;
    }

    public static class Debug
    {
        /// <summary> Everything logged, and how many errors, so that a run can show that none happened. </summary>
        public static readonly List<string> logs = new List<string>();
        public static int errorCount;

        public static void Log(object message) => logs.Add(message?.ToString());

        public static void LogError(object message)
        {
            errorCount++;
            logs.Add("Error: " + message);
            Console.Error.WriteLine("Error: " + message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }

    public enum Space { World, Self }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}
