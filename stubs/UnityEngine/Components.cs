// A stand-in for the Unity engine: rendering, physics, camera and audio components. Nothing is drawn
// and no device plays; audio prints what it plays.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the colours and floats set on it, so that they can be read back.
    /// </summary>
    public class Material : Object
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material()
        {
        }

        public Material(Material source)
        {
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        public Color GetColor(string name)
        {
            return colors.GetValueOrDefault(name);
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats.GetValueOrDefault(name);
        }
    }

    public class Renderer : Component
    {
        public Material material;

        /// <summary>
        /// The world box of a unit cube at the object's position, scaled by its localScale.
        /// </summary>
        public Bounds bounds
        {
            get { return new Bounds(transform.position, transform.localScale); }
        }

        /// <summary>
        /// Each copy gets its own copy of the material.
        /// </summary>
        internal override Component Clone(GameObject owner)
        {
            Renderer copy = (Renderer)base.Clone(owner);
            copy.material = material == null ? null : new Material(material);
            return copy;
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;

        /// <summary>
        /// The world box of a unit cube at the object's position, scaled by its localScale.
        /// </summary>
        public Bounds bounds
        {
            get { return new Bounds(transform.position, transform.localScale); }
        }
    }

    public class BoxCollider : Collider
    {
    }

    /// <summary>
    /// Falls under gravity in the engine's physics step; torque is kept, no rotation is simulated.
    /// </summary>
    public class Rigidbody : Component
    {
        internal Vector3 velocity;
        Vector3 torque;

        public void AddTorque(float x, float y, float z)
        {
            torque += new Vector3(x, y, z);
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// The camera on the active object tagged "MainCamera".
        /// </summary>
        public static Camera main
        {
            get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
        }
    }

    /// <summary>
    /// A blank placeholder: a name and no sound.
    /// </summary>
    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Plays to no device: each Play and PlayOneShot prints the clip's name, the pitch and the volume.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;
        public float pitch = 1f;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Print(clip, loop);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Print(oneShot, false);
        }

        void Print(AudioClip played, bool looped)
        {
            System.Console.WriteLine($"audio: {played.name} pitch {pitch:0.000} volume {volume:0.000}{(looped ? " looped" : "")}");
        }
    }
}
