// Stand-in for Unity's UI (UnityEngine.UI Text, Image, Button) and UnityEvent: state only; the host
// clicks a button through Host.Click.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<Action> listeners = new List<Action>();

        public void AddListener(Action call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public readonly Events.UnityEvent onClick = new Events.UnityEvent();
    }
}
