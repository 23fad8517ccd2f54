// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.destroyed;
            bool yNull = (object)y == null || y.destroyed;
            return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original works here: a component original gives a null cast and
            // throws, unlike Unity, which copies the component's object and returns the copied
            // component; child objects are not copied, while Unity copies the whole hierarchy.
            return (original as GameObject).Clone(position, rotation) as T;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            if (t > 0)
            {
                Engine.DestroyLater(obj, t);
            }
            else
            {
                // With no delay the object is destroyed at once here, unlike Unity, where Destroy
                // takes effect only after the current Update loop.
                DestroyImmediate(obj);
            }
        }

        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets = false)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.DestroyWithChildren();
            }
            else if ((object)obj != null)
            {
                // A destroyed component stays in its object's list, so GetComponent can still
                // return it (comparing equal to null), unlike Unity, which removes it.
                obj.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// Live, active objects of the type, oldest first.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Engine.ActiveObjects())
            {
                foreach (Component component in go.components)
                {
                    if (component is T && !component.destroyed)
                    {
                        found.Add((T)(Object)component);
                    }
                }
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;

        public GameObject(string name) : this(name, true)
        {
        }

        /// <summary>
        /// A GameObject that is not live is an asset (a prefab): no frames, no finds, no scene unload.
        /// </summary>
        internal GameObject(string name, bool live)
        {
            this.name = name;
            transform = Attach(new Transform());
            if (live)
            {
                Engine.objects.Add(this);
            }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        internal bool activeInHierarchy
        {
            get { return active && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = Attach(new T());
            Engine.Call(component, "Awake");
            return component;
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T)
                {
                    return (T)(object)component;
                }
            }
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (GameObject child in Children())
            {
                if (found == null)
                {
                    // Inactive children are searched here too, unlike Unity, whose
                    // GetComponentInChildren skips inactive objects unless asked.
                    found = child.GetComponentInChildren<T>();
                }
            }
            return found;
        }

        /// <summary>
        /// Calls the method, of any visibility, on each MonoBehaviour of this object.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToArray())
            {
                if (component is MonoBehaviour && !component.destroyed)
                {
                    Engine.Call(component, methodName, value);
                }
            }
        }

        internal GameObject Root()
        {
            return (object)transform.parent == null ? this : transform.parent.gameObject.Root();
        }

        List<GameObject> Children()
        {
            return Engine.objects.FindAll(go => ReferenceEquals(go.transform.parent, transform));
        }

        /// <summary>
        /// A copy named name + "(Clone)": tag, active state and each component copied member-wise, then Awake.
        /// </summary>
        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            GameObject clone = new GameObject(name + "(Clone)");
            clone.tag = tag;
            clone.active = active;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (Component component in components)
            {
                if (!(component is Transform))
                {
                    clone.Attach(component.Copy());
                }
            }
            foreach (Component component in clone.components.ToArray())
            {
                // Awake runs even on an inactive clone here, unlike Unity, which delays it until
                // the object is first activated.
                Engine.Call(component, "Awake");
            }
            return clone;
        }

        internal void DestroyWithChildren()
        {
            if (destroyed)
            {
                return;
            }
            List<GameObject> children = Children();
            destroyed = true;
            foreach (Component component in components)
            {
                component.destroyed = true;
            }
            Engine.objects.Remove(this);
            foreach (GameObject child in children)
            {
                child.DestroyWithChildren();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        internal Component Copy()
        {
            Component copy = (Component)MemberwiseClone();
            MonoBehaviour behaviour = copy as MonoBehaviour;
            if (behaviour != null)
            {
                behaviour.started = false;
            }
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.StartRoutine(this, routine);
            return new Coroutine();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 eulerAngles;
        public Transform parent;

        /// <summary>
        /// Moves along the world axes (no rendering here, so the rotation is not applied).
        /// </summary>
        public void Translate(Vector3 translation)
        {
            position = position + translation;
        }

        public void Rotate(Vector3 eulers)
        {
            eulerAngles = eulerAngles + eulers;
        }
    }
}
