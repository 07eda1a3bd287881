// Stand-in for the Unity engine: objects, game objects and their components.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies the object with its components, at the given position and rotation.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    // MemberwiseClone copies each component shallowly, so reference fields stay
                    // shared with the original, whereas Unity's Instantiate deep-copies serialized
                    // fields.
                    copy.Attach(component.Copy());
                }
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(original.activeSelf);
            return copy;
        }

        /// <summary>
        /// Takes the object out of the scene: it no longer shows, and no parent holds it.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            // Unity destroys the object at the end of the frame; this stub only hides it and
            // clears its parent, so the object stays usable.
            obj.SetActive(false);
            obj.transform.SetParent(null);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            components.Add(component);
            if (component is MonoBehaviour behaviour)
            {
                Host.Added(behaviour);
            }
        }
    }

    public class Component : Object
    {
        internal Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public Quaternion rotation { get; set; } = Quaternion.Euler(0, 0, 0);

        public Transform parent { get; private set; }

        public void SetParent(Transform parent)
        {
            this.parent = parent;
        }
    }
}
