// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform, with the lifecycle that PlayerLoop drives. Not the engine itself.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Objects test as equal to null once destroyed. Creating, destroying, finding and scheduling
    /// all go through shared lists in PlayerLoop, which each frame walks.
    /// </summary>
    public class Object
    {
        private string _name;
        internal bool destroyed;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        // A destroyed object reads as null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            // Instantiate here works only on a GameObject, so passing a component throws a
            // NullReferenceException; Unity clones that component's whole object and returns the
            // matching copy.
            return (T)(Object)PlayerLoop.Clone(source, null, source.transform.position, source.transform.rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)(Object)PlayerLoop.Clone(original as GameObject, null, position, rotation);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)(Object)PlayerLoop.Clone(original as GameObject, parent, position, rotation);
        }

        public static void Destroy(Object obj, float t = 0)
        {
            PlayerLoop.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return PlayerLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool keep;
        /// <summary>
        /// Any string is accepted here, whereas Unity throws when a tag not defined in the project
        /// is assigned.
        /// </summary>
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            PlayerLoop.objects.Add(this);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = (T)Attach(new T());
            if (!PlayerLoop.building && activeInHierarchy)
            {
                PlayerLoop.Wake(c);
            }
            return c;
        }

        public bool activeInHierarchy
        {
            get { return !destroyed && active && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Deactivating calls no OnDisable here, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                PlayerLoop.Enable(this);
            }
        }

        internal IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform.children.ToArray())
            {
                foreach (GameObject g in child.gameObject.Tree())
                {
                    yield return g;
                }
            }
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
        }

        /// <summary>
        /// A message that no component handles is silently dropped here, whereas Unity's
        /// SendMessage by default logs an error when there is no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
            {
                if (!c.destroyed)
                {
                    PlayerLoop.Call(c, methodName, value);
                }
            }
        }

        public static GameObject Find(string name)
        {
            return PlayerLoop.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return PlayerLoop.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal bool awake;
        internal bool started;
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

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field, so setting it calls neither OnEnable nor OnDisable, unlike
        /// Unity's enabled property.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            PlayerLoop.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        }

        /// <summary>
        /// This returns nothing, whereas Unity's StartCoroutine returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            PlayerLoop.Routine r = new PlayerLoop.Routine { owner = this, body = routine };
            PlayerLoop.routines.Add(r);
            PlayerLoop.Step(r);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>
        /// This is read-only here, whereas Unity's parent also has a setter.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
        }

        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            parentTransform = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
            position = p;
            rotation = r;
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }
    }

    /// <summary>
    /// This derives from Component here, whereas in Unity a RectTransform is a Transform.
    /// </summary>
    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }
}
