// A stand-in for the Unity engine, not the engine: objects, components and scripts as the game's scripts use them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Copies a prefab or object into the scene, its references to itself pointing at the copy.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, position, rotation);
        }

        /// <summary>
        /// Takes only a GameObject, whereas Unity's Destroy takes any Object, a component included.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0)
        {
            Engine.Destroy(obj, t);
        }

        public static void DontDestroyOnLoad(GameObject target)
        {
            target.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> list = new List<Component>();
        internal bool prefab, destroyed, kept;

        /// <summary>Host side: a prefab is a template that stays out of the scene.</summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            this.prefab = prefab;
            transform = new Transform { gameObject = this };
            list.Add(transform);
            if (!prefab)
            {
                Engine.objects.Add(this);
            }
        }

        /// <summary>Host side: the components in the order they were added, the Transform first.</summary>
        public IReadOnlyList<Component> components => list;

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Sends Awake but never OnEnable, unlike Unity.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            list.Add(component);
            Engine.Awake(component);
            return component;
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component component in list)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return null;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            // Only Awake is sent, to scripts that have not yet woken. Unity also sends OnEnable or
            // OnDisable here, and this stub sends neither.
            activeSelf = value;
            foreach (Component component in list.ToArray())
            {
                Engine.Awake(component);
            }
        }

        /// <summary>The active object in the scene with exactly that name.</summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.activeSelf && o.name == name);
        }
    }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        [NonSerialized] internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 up => new Vector3(-2 * rotation.z * rotation.w, rotation.w * rotation.w - rotation.z * rotation.z, 0);

        public Vector3 forward => new Vector3(0, 0, 1);

        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle));
        }
    }
}
