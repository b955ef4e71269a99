// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): a plain engine stand-in with the members the scripts in src/ call. No editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object equals null and is false, as in Unity.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other is null && !this;
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// The object reads as null and leaves the scene at once here, whereas Unity delays
        /// destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj) obj.Destroyed();
        }

        internal virtual void Destroyed() => destroyed = true;

        /// <summary> Components of the type on active objects, in an array of that element type. </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Host.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
            var array = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return array;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        /// <summary> Joins the current scene. </summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Objects.Add(this);
        }

        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes, so no OnEnable or OnDisable runs here, whereas Unity calls them
        /// during SetActive.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>
        /// No Awake or OnEnable runs on the new component here, unlike Unity, which calls them
        /// inside AddComponent on an active object.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(need.type.IsInstanceOfType)) AddComponent(need.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        /// <summary> Depth first, on active objects only. </summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default;
            foreach (var found in components.OfType<T>()) return found;
            foreach (Transform child in transform)
            {
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public T GetComponentInParent<T>()
        {
            var found = GetComponent<T>();
            return found != null || transform.parent == null ? found : transform.parent.gameObject.GetComponentInParent<T>();
        }

        public static GameObject FindGameObjectWithTag(string tag) => Host.Objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);

        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);

        /// <summary> Calls the method on every script of this object, passing the value where it takes one. </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            var receivers = components.OfType<MonoBehaviour>().Where(s => Host.Method(s.GetType(), methodName) != null).ToList();
            foreach (var script in receivers) Host.Call(script, methodName, value);
            if (receivers.Count == 0 && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        internal override void Destroyed()
        {
            base.Destroyed();
            foreach (Transform child in transform) child.gameObject.Destroyed();
            // No OnDisable or OnDestroy message reaches the scripts being destroyed, unlike Unity.
            foreach (var component in components.ToList()) component.Destroyed();
            transform.parent?.children.Remove(transform);
            Host.Objects.Remove(this);
        }
    }

    public class Component : Object
    {
        internal bool wasLive;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

        internal virtual bool IsLive => !destroyed && gameObject.activeInHierarchy;

        /// <summary> Called by the frame loop when the component becomes enabled on an active object. </summary>
        internal virtual void WakeUp() { }

        internal override void Destroyed()
        {
            base.Destroyed();
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal override bool IsLive => enabled && base.IsLive;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Call(this, methodName));

        public static void print(object message) => Debug.Log(message);

        internal override void WakeUp() => Host.Call(this, "OnEnable");
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary> Reparenting keeps the world position and rotation. </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 position
        {
            // With no scale on this Transform, a parent never stretches the local position,
            // whereas Unity's position includes the parents' scale.
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;

        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.Euler(eulers);
            else rotation = Quaternion.Euler(eulers) * rotation;
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position, Vector3.up);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }
}
