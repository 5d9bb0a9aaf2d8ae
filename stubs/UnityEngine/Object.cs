// Stand-in for the engine (UnityEngine), not an engine: objects, components, behaviours and
// transforms, with only the members the game's scripts call and what the host needs to build scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool gone { get { return destroyed; } }

        /// <summary>
        /// As in the engine, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.gone, bNull = (object)b == null || b.gone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The rotation argument is ignored here, unlike Unity, which applies it. A component
            // original reaches Engine.Copy as null, unlike Unity, which clones the component's
            // object.
            GameObject copy = Engine.Copy(original as GameObject);
            copy.transform.position = position;
            Engine.Print(copy.name + " made");
            Engine.Wake();
            return copy as T;
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only whole objects can be destroyed in this stub: a component throws on the cast,
            // unlike Unity, which removes just that component.
            Engine.doomed.Add((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(typeof(Transform));
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        internal GameObject root { get { return transform.parent == null ? this : transform.parent.gameObject.root; } }

        public void SetActive(bool value)
        {
            if (active == value)
            {
                return;
            }
            active = value;
            Engine.Print(name + (value ? " shown" : " hidden"));
            Engine.Wake();
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Add(typeof(T));
            Engine.Wake();
            return c;
        }

        internal Component Add(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// The first active object of that name in the scene, or null.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.Find(name, true);
        }

        /// <summary>
        /// Calls the method of that name, public or not, on every component of an active object.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                received |= Engine.Call(c, methodName, value);
            }
            if (!received)
            {
                Console.WriteLine("SendMessage " + methodName + " has no receiver on " + name);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal override bool gone { get { return destroyed || gameObject.gone; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Calls the method after that much scaled time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.pending.Add(new Engine.Pending { owner = this, name = methodName, due = Time.time + time, frame = Engine.frame });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.pending.RemoveAll(p => ReferenceEquals(p.owner, this) && p.routine == null && p.name == methodName);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, null, routine);
        }

        public void StartCoroutine(string methodName)
        {
            Engine.Run(this, methodName, (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }

        public void StopCoroutine(string methodName)
        {
            Engine.pending.RemoveAll(p => ReferenceEquals(p.owner, this) && p.routine != null && p.name == methodName);
        }
    }

    /// <summary>
    /// A child keeps its local offset, mirrored on x while its parent faces left (yaw 180).
    /// </summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                position = world;
            }
        }

        public Vector3 position
        {
            // Only the parent's facing on x is applied here, unlike Unity, which uses the parent's
            // full rotation and scale.
            get { return parent == null ? localPosition : parent.position + Mirror(parent, localPosition); }
            set { localPosition = parent == null ? value : Mirror(parent, value - parent.position); }
        }

        /// <summary>
        /// Read from the yaw; setting it turns the yaw to face that way on x.
        /// </summary>
        public Vector3 right
        {
            get
            {
                double yaw = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)Math.Cos(yaw), 0, (float)-Math.Sin(yaw));
            }
            // Only the sign of x is used, giving a yaw of 0 or 180, unlike Unity, which rotates
            // right to point along the given vector.
            set { eulerAngles = new Vector3(eulerAngles.x, value.x < 0 ? 180 : 0, eulerAngles.z); }
        }

        public void Translate(Vector3 translation)
        {
            position = position + right * translation.x + new Vector3(0, translation.y, translation.z);
        }

        static Vector3 Mirror(Transform parent, Vector3 offset)
        {
            return parent.right.x < 0 ? new Vector3(-offset.x, offset.y, offset.z) : offset;
        }
    }
}
