// Stand-in for the Unity engine: components that show or play things. There is no screen or sound
// device: each keeps what it would show, for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Named parameters that the scripts set and read back.</summary>
    public class Animator : Behaviour
    {
        /// <summary>Host side: every parameter set so far, in the order first set.</summary>
        public readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();

        public void SetFloat(string name, float value) => Parameters[name] = value;

        public void SetBool(string name, bool value) => Parameters[name] = value;

        public void SetInteger(string name, int value) => Parameters[name] = value;

        public bool GetBool(string name) => Parameters.TryGetValue(name, out object value) && (bool)value;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Records that the sound was played.</summary>
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Sprite sprite;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        public float value;

        /// <summary>The part that shows the value (a RectTransform in the engine).</summary>
        public Transform fillRect;
    }

    public class Image : Behaviour
    {
    }
}
