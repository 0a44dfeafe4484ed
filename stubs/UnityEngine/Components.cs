// Stand-in for the Unity engine (UnityEngine.dll), which cannot run here: the components and assets that the scripts use.
// Nothing is drawn or heard: each keeps the values that the scripts set.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        internal Sprite() { }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) => this.text = text;
        public string text { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public Vector2 size;
        public bool enabled = true;
    }

    // keeps the state that was played last (currentState, the stand-in's own) and the int parameters
    public class Animator : Behaviour
    {
        Dictionary<string, int> _ints = new Dictionary<string, int>();
        public string currentState { get; private set; }
        public void Play(string stateName) => currentState = stateName;
        public void SetInteger(string name, int value) => _ints[name] = value;
        public int GetInteger(string name) => _ints.TryGetValue(name, out int value) ? value : 0;

        internal override void Attach(GameObject owner)
        {
            base.Attach(owner);
            _ints = new Dictionary<string, int>(_ints);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public bool freezeRotation, isKinematic;
    }

    public class CircleCollider2D : Component
    {
        public Vector2 offset;
    }

    public class AudioSource : Component
    {
        public float volume = 1, panStereo;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true once Play is called, since nothing plays; in Unity it turns false
        /// when a non-looping clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Component
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public class PointerEventData { }
}
