// Stand-in for the Unity engine (no registry serves it): the animation, audio, light, camera,
// navigation, UI and TextMeshPro components that src/ uses. Nothing is drawn or heard: each keeps
// the state that Unity documents for it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.GetValueOrDefault(name);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Light : Behaviour
    {
        public float intensity = 1f;
    }

    public class Camera : Behaviour { }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        float fill = 1f;

        /// <summary>Kept within 0..1.</summary>
        public float fillAmount { get => fill; set => fill = Mathf.Clamp(value, 0f, 1f); }
    }

    public class Slider : Behaviour
    {
        float current;

        public SliderEvent onValueChanged = new SliderEvent();

        /// <summary>A change calls the onValueChanged listeners.</summary>
        public float value
        {
            get => current;
            set
            {
                if (current != value)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }

        public class SliderEvent
        {
            Action<float> listeners;

            public void AddListener(Action<float> call) => listeners += call;
            internal void Invoke(float value) => listeners?.Invoke(value);
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
    }

    public class TMP_Dropdown : UnityEngine.Behaviour
    {
        public int value;
    }
}
