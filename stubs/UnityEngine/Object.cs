// A stand-in for the Unity engine, not Unity itself: objects, components, behaviours and transforms,
// with only the members that the game's scripts, the start and the tests call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal bool destroyed;

        // Finds the first component of that type on an active object
        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        // Finds every component of that type on active objects
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        // Marks a game object to go at the end of the frame
        public static void Destroy(Object obj)
        {
            // A component throws on this cast in the stub, unlike Unity, which removes only that
            // component.
            doomed.Add((GameObject)obj);
        }

        // Keeps a game object when another scene loads
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        // A destroyed object equals null, as in Unity
        public static bool operator ==(Object a, Object b)
        {
            return Gone(a) ? Gone(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        static bool Gone(Object o)
        {
            return o is null || o.destroyed;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            objects.Add(this);
        }

        // Switches the object on or off
        public void SetActive(bool value)
        {
            // No OnEnable or OnDisable is sent, unlike Unity.
            activeSelf = value;
        }

        // Adds a new component of that type
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Gives the first component of that type, or null
        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Destroys the object and its components
        internal void Remove()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        // Gives the first component of that type on the same object
        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(Vector3.zero);
        public Vector3 forward => rotation * new Vector3(0, 0, 1);
        public Vector3 right => rotation * new Vector3(1, 0, 0);

        // Turns forward toward the target
        public void LookAt(Transform target)
        {
            var direction = (target.position - position).normalized;
            float degrees = 180 / System.MathF.PI;
            rotation = Quaternion.Euler(new Vector3(-System.MathF.Asin(direction.y) * degrees, System.MathF.Atan2(direction.x, direction.z) * degrees, 0));
        }
    }

    public class SerializeField : System.Attribute
    {
    }

    public class RequireComponent : System.Attribute
    {
        /// <summary>
        /// The required type is ignored in this stub, whereas Unity adds the missing component.
        /// </summary>
        public RequireComponent(System.Type requiredComponent)
        {
        }
    }
}
