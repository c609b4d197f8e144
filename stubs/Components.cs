// Stand-in for the Unity engine's built-in components and assets (audio, sprites, materials, animator,
// 2D physics) and for UnityEngine.UI (Text, Image, Slider, Button). Nothing is drawn or played: they keep
// the values the scripts set, so the host can show them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1) { }
    }

    public class Sprite : Object { }

    public class Material : Object { }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public float rotation { get { return transform.localEulerAngles.z; } set { transform.localEulerAngles = new Vector3(0, 0, value); } }
    }

    /// <summary>A circle collider: radius times the object's scale.</summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Collider2D collider;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public float fillAmount = 1;
    }

    public class Slider : Behaviour
    {
        public float value;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
