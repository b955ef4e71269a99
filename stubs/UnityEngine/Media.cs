// Stand-in for Unity's audio, animation, particles, camera and skybox: they keep their state so that
// the scripts and a test can read it; nothing is heard or drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        bool playing;
        public AudioClip clip;
        public float volume = 1;
        public bool mute;
        public bool playOnAwake = true;
        /// <summary> Every clip it has played, in order, so that a test can see it. </summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public bool isPlaying => playing && IsLive;

        public void Play()
        {
            playing = clip != null;
            if (playing) played.Add(clip);
        }

        public void Stop() => playing = false;

        /// <summary> A null clip plays nothing and throws nothing. </summary>
        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null) played.Add(clip);
        }

        internal override void WakeUp()
        {
            if (playOnAwake) Play();
        }
    }

    public class AnimationClip : Object
    {
        public float length;
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        /// <summary> The name of the clip last played. </summary>
        public string playing;

        public AnimationState this[string name] => states[name];

        public void AddClip(AnimationClip clip, string newName) => states[newName] = new AnimationState();

        public bool Play(string animation)
        {
            if (!states.ContainsKey(animation)) return false;
            playing = animation;
            return true;
        }
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }

    /// <summary> Alive from Play, or from being enabled, for its duration in scaled time. </summary>
    public class ParticleSystem : Component
    {
        double aliveUntil;
        public float duration = 1;

        public void Play() => aliveUntil = Time.now + duration;

        public bool IsAlive(bool withChildren) => Time.now < aliveUntil;

        internal override void WakeUp() => Play();
    }

    public class Camera : Behaviour
    {
        /// <summary> The enabled camera tagged MainCamera on an active object. </summary>
        public static Camera main => Host.Objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }
}
