// A stand-in for the Unity engine: animator parameters, sound state, textures and on-screen text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = 1;
        public bool GetBool(string name) => parameters.TryGetValue(name, out float value) && value != 0;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        float time;

        public void Play()
        {
            isPlaying = true;
            time = 0;
        }

        /// <summary>Stops playing; the next Play starts the clip again.</summary>
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;

        /// <summary>A source that does not loop stops once its clip's length has passed.</summary>
        internal void Advance(float seconds)
        {
            time += seconds;
            if (isPlaying && !loop && time >= clip.length)
                isPlaying = false;
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public class Texture : Object
    {
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;

        /// <summary>
        /// Whether the screen point lies in the rectangle centred on the position (viewport units)
        /// with the local scale as its size.
        /// </summary>
        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 centre = transform.position, size = transform.localScale;
            return Math.Abs(screenPosition.x / Screen.width - centre.x) <= size.x / 2
                && Math.Abs(screenPosition.y / Screen.height - centre.y) <= size.y / 2;
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
