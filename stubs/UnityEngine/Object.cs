// A stand-in for the Unity engine: objects, components and transforms, with only the members that
// src/ and the host call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of every engine object; its static members find, copy and destroy scene objects.
    /// </summary>
    public class Object
    {
        string objectName;

        /// <summary>
        /// A component's name is its GameObject's name.
        /// </summary>
        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// Copies a GameObject with its tag, transform and every component into the scene.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = ((GameObject)original).Clone();
            copy.transform.position = position;
            copy.transform.localRotation = rotation;
            Engine.Awake(copy);
            return copy;
        }

        /// <summary>
        /// Takes a GameObject out of the scene; the frame that is running goes on without it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                Engine.scene.Remove(gameObject);
            }
        }

        /// <summary>
        /// The first component of type T on an active scene object, or null.
        /// </summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Active().SelectMany(go => go.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public Transform transform { get; private set; }

        public string tag = "Untagged";

        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// A new object with a Transform, in the scene.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// A Transform added here replaces the one the object has, as a RectTransform does in Unity.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            if (component is Transform newTransform)
            {
                components.Remove(transform);
                transform = newTransform;
            }
            components.Add(component);
            if (component is MonoBehaviour behaviour && Engine.scene.Contains(this))
            {
                Engine.Awake(behaviour);
            }
            return component;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.Active().Where(go => go.tag == tag).ToArray();
        }

        internal GameObject Clone()
        {
            GameObject copy = new GameObject(name + "(Clone)");
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            copy.components = components.Select(c => c.Clone(copy)).ToList();
            copy.transform = copy.GetComponent<Transform>();
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// A copy with the same field values, bound to the given object.
        /// </summary>
        internal virtual Component Clone(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
    }

    /// <summary>
    /// The engine calls its message methods (Awake, Start, FixedUpdate, Update, OnTriggerEnter)
    /// whatever their access.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion localRotation = Quaternion.identity;
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
    }
}
