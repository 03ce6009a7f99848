// Stand-in for Unity's rendering, sound and animation components (namespace UnityEngine). Nothing
// is drawn or played: each keeps the state that the scripts set, for the host and tests to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class Animation : Behaviour
    {
        string playing;

        /// <summary>
        /// Every name plays without end here; Unity returns false for a missing clip and stops at
        /// the clip's end.
        /// </summary>
        public bool Play(string animation)
        {
            playing = animation;
            return true;
        }

        public bool IsPlaying(string name) => playing == name;
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Shader : Object
    {
        /// <summary>
        /// This never gives null, unlike Unity, which gives null for an unknown name.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Texture mainTexture;
        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : default;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class SkinnedMeshRenderer : Component
    {
        public Material[] materials;
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}
