// A plain stand-in for the Unity engine: objects, components and the scene hierarchy.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies the component's GameObject with copies of its components into the loaded scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            GameObject copy = new GameObject(original.gameObject.name + "(Clone)");
            copy.SetActive(original.gameObject.activeSelf);
            copy.transform.position = position;
            foreach (Component component in original.gameObject.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return (T)copy.components.First(c => c.GetType() == original.GetType());
        }

        /// <summary>A GameObject leaves the scene at once, with its children.</summary>
        public static void Destroy(Object obj)
        {
            Transform transform = ((GameObject)obj).transform;
            transform.siblings.Remove(transform);
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return SceneManager.ActiveObjects().SelectMany(o => o.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            SceneManager.GetActiveScene().roots.Add(transform);
        }

        public static GameObject Find(string name)
        {
            return SceneManager.ActiveObjects().FirstOrDefault(o => o.name == name);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 position;

        /// <summary>The parent's children, or the scene's roots for an object without a parent.</summary>
        internal List<Transform> siblings => parentTransform?.children ?? SceneManager.GetActiveScene().roots;

        /// <summary>Setting it moves the object under the new parent, or to the scene's roots for null.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                siblings.Remove(this);
                parentTransform = value;
                siblings.Add(this);
            }
        }

        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string name)
        {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine at once up to its first yield; the stand-in's clock resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            SceneManager.Resume(routine);
        }
    }
}
