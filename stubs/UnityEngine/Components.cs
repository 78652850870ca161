// Stand-in for the Unity engine's components and assets (namespace UnityEngine): rigidbodies,
// colliders and the contacts the host delivers, renderers, sounds, curves. Plain: nothing moves by
// itself (no gravity, no collision detection), nothing is drawn, nothing is heard.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1f;
        public bool isKinematic;
        public float maxAngularVelocity = 7f;

        /// <summary>One physics step of the force: velocity changes by force / mass x fixedDeltaTime.</summary>
        public void AddForce(Vector3 force)
        {
            if (!isKinematic) velocity += force / mass * Time.fixedDeltaTime;
        }

        public void AddTorque(float x, float y, float z)
        {
            if (isKinematic) return;
            angularVelocity += new Vector3(x, y, z) / mass * Time.fixedDeltaTime;
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }
    }

    public class Collider : Component
    {
    }

    public class Collider2D : Component
    {
    }

    /// <summary>A contact with the other object, as the host delivers it.</summary>
    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
            rigidbody = other.GetComponent<Rigidbody>();
        }

        public GameObject gameObject { get; private set; }
        public Rigidbody rigidbody { get; private set; }
    }

    public class Collision2D
    {
        public Collision2D(GameObject other)
        {
            collider = other.GetComponent<Collider2D>();
        }

        public Collider2D collider { get; private set; }
    }

    public class Material
    {
        public Vector2 mainTextureScale = new Vector2(1f, 1f);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>A named blank placeholder for art.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>A named blank placeholder for a sound.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Component
    {
        /// <summary>Each clip played, in order, for a run to read.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    public class PhysicMaterial : Object
    {
        public float bounciness;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }

    public class AnimationCurve
    {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        /// <summary>Linear between keys, held flat beyond the first and the last.</summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
            {
                if (time > keys[i].time) continue;
                Keyframe a = keys[i - 1], b = keys[i];
                return a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time);
            }
            return keys[keys.Length - 1].value;
        }
    }
}
