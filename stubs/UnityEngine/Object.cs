// Stand-in for the engine the scripts were written for: its objects, components and behaviours,
// with only the members that the scripts and the start call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o && this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Marks the object and its components destroyed at once, so they compare equal to null
        /// straight away. Unity defers the destruction until after the current Update loop.
        /// </summary>
        public static void Destroy(GameObject gameObject)
        {
            gameObject.destroyed = true;
            foreach (Component component in gameObject.components)
            {
                component.destroyed = true;
            }
            foreach (Transform child in gameObject.transform.children)
            {
                Destroy(child.gameObject);
            }
        }

        // An active copy in the scene, with a copy of each component, whose Awake runs at once.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The rotation argument is ignored and child objects are not copied, whereas Unity
            // applies the rotation and copies the whole hierarchy.
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.transform.position = position;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component component in original.components)
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.awoken = clone.started = false;
                copy.components.Add(clone);
                Engine.components.Add(clone);
            }
            copy.components.ForEach(Engine.Awake);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool prefab;

        public GameObject(string name) : this(name, false)
        {
        }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            transform = new Transform { gameObject = this };
            if (!prefab)
            {
                Engine.objects.Add(this);
            }
        }

        public T GetComponent<T>() where T : Component
        {
            if (transform is T t)
            {
                return t;
            }
            return (T)components.Find(c => c is T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (!prefab)
            {
                Engine.components.Add(component);
                if (!Engine.loading)
                {
                    Engine.Awake(component);
                }
            }
            return component;
        }

        // Only the scene's active objects are found.
        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => !o.destroyed && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken;
        internal bool started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal List<Transform> children = new List<Transform>();
        Transform parent;

        /// <summary>
        /// A null parent throws here when Add is reached, where Unity accepts null to detach. A
        /// child's position also never follows its parent in this stub.
        /// </summary>
        public void SetParent(Transform parent)
        {
            this.parent?.children.Remove(this);
            this.parent = parent;
            parent.children.Add(this);
        }

        public Transform Find(string name)
        {
            return children.Find(c => !c.gameObject.destroyed && c.gameObject.name == name);
        }
    }

    // Awake, Start, Update, LateUpdate and OnTriggerStay2D are called by name by Engine.
    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.time + time });
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.time + time, repeat = repeatRate });
        }

        // Runs to the first yield now, then one step each time the WaitForSeconds it yields is up.
        public void StartCoroutine(string methodName)
        {
            Engine.Timer timer = new Engine.Timer { owner = this, routine = (System.Collections.IEnumerator)Engine.Call(this, methodName) };
            if (Engine.Step(timer))
            {
                Engine.timers.Add(timer);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class HideInInspector : Attribute
    {
    }
}
