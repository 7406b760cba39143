// A plain stand-in for the Unity engine: the components, assets and attributes that the game's
// scripts call, written from those calls. Bodies move by their velocity, with no gravity and no
// solver; collisions and triggers are told by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop, isPlaying;

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        internal Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 value) ? value : Vector2.zero; }
    }

    public class SpriteRenderer : Component
    {
        public Material material = new Material();
    }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionY = 2 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;
        public bool simulated = true;

        public Vector2 position { get { return transform.position; } set { transform.position = value; } }

        /// <summary>A force over one frame, on a body of mass 1.</summary>
        public void AddForce(Vector2 force) { velocity = velocity + force * Time.deltaTime; }

        internal void Step()
        {
            Vector2 move = velocity * Time.deltaTime;
            if ((constraints & RigidbodyConstraints2D.FreezePositionY) != 0) move.y = 0;
            position = position + move;
        }
    }

    public class Collider2D : Behaviour { }

    public struct ContactPoint2D
    {
        public Vector2 normal;
    }

    public class Collision2D
    {
        public Collider2D collider;
        public ContactPoint2D[] contacts;

        public Transform transform { get { return collider.transform; } }
    }

    public class WheelCollider : Component
    {
        public float steerAngle, rpm;
    }

    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public Image image { get { return GetComponent<Image>(); } }
    }

    public class Dropdown : Behaviour
    {
        public int value;
    }

    /// <summary>Its text is shown in its Text child, textComponent.</summary>
    public class InputField : Behaviour
    {
        public Text textComponent;
        string value = "";

        public string text
        {
            get { return value; }
            set
            {
                this.value = value;
                if (textComponent != null) textComponent.text = value;
            }
        }

        public void Select() { }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}
