// Stand-in for the Unity engine's assets and parts that only hold state here: text assets,
// sprites, fonts, materials, audio and the animator (triggers recorded; a clip only ends and
// calls its end event).
using System.Collections.Generic;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; private set; }
    }

    public class Sprite : Object { }

    public class Font : Object { }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public void SetColor(string name, Color value) { colors[name] = value; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>
    /// Plays only while it is enabled on an active object; disabling it stops it, as in the engine.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = isOn; }
        void OnDisable() { isPlaying = false; }
    }

    /// <summary>
    /// Records the triggers and values it is given.
    /// </summary>
    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        /// <summary>
        /// The scene's clip: it plays from each enable for clipLength seconds, and at its end calls
        /// the animation event clipEndEvent on the object's scripts (none when null).
        /// </summary>
        public float clipLength;
        public string clipEndEvent;
        float clipEnd;

        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetFloat(string name, float value) { floats[name] = value; }

        void OnEnable() { clipEnd = Time.time + clipLength; }

        /// <summary>
        /// Sends the end event once, on the first frame after the clip has run out.
        /// </summary>
        internal void EndClip()
        {
            if (clipEndEvent == null || !isOn || Time.time + 0.0001f < clipEnd) return;
            clipEnd = float.MaxValue;
            Engine.SendToObject(gameObject, clipEndEvent);
        }
    }

    public struct AnimatorStateInfo { }

    public abstract class StateMachineBehaviour : Object
    {
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }
}
