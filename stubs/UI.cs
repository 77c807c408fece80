// Stand-in for the Unity engine's UI and audio mixer (not the engine itself): only what src/ calls.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        float _value;
        public float maxValue = 1f;
        // Kept between 0 and maxValue, as the engine's is.
        public float value { get => _value; set => _value = System.Math.Clamp(value, 0f, maxValue); }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}
