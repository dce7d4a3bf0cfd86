// Stand-in for the Unity engine's player loop: frames of 1/30 s running Start, Update, Invoke,
// coroutines, trigger contacts, animation events, destroys and scene loads, in that order.
// Run(seconds) and Frame() are the stand-in's own API, called by the example in Unity's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Frame advances time, runs Start and Update, then fires due invocations, coroutine steps,
    /// trigger contacts, animator ticks, queued destroys and a pending scene load. The lists of
    /// objects, invocations, routines and destroys are filled by calls in Object and drained here.
    /// Messages are found by reflection and cached per type, name and parameter count.
    /// </summary>
    public static class PlayerLoop
    {
        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due, repeat;
        }

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float until;
            public int afterFrame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        private static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static bool building;
        private static int frame;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 30); i > 0 && !Application.isQuitting; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            Time.time += Time.deltaTime;
            Input.NextFrame();

            MonoBehaviour[] live = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour b in live)
            {
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    IEnumerator routine = Call(b, "Start") as IEnumerator;
                    if (routine != null)
                    {
                        b.StartCoroutine(routine);
                    }
                }
            }
            foreach (MonoBehaviour b in live)
            {
                if (b.started && Runs(b))
                {
                    Call(b, "Update");
                }
            }

            foreach (Invocation i in invokes.ToArray())
            {
                if (i.owner.destroyed)
                {
                    invokes.Remove(i);
                }
                else if (i.due <= Time.time && invokes.Contains(i))
                {
                    if (i.repeat > 0)
                    {
                        i.due += i.repeat;
                    }
                    else
                    {
                        invokes.Remove(i);
                    }
                    Call(i.owner, i.method);
                }
            }

            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed)
                {
                    routines.Remove(r);
                }
                else if (frame > r.afterFrame && Time.time >= r.until)
                {
                    Step(r);
                }
            }

            Triggers();

            foreach (Animator a in Object.FindObjectsOfType<Animator>())
            {
                if (a.enabled)
                {
                    a.Tick();
                }
            }

            List<KeyValuePair<Object, float>> due = destroys.Where(d => d.Value <= Time.time).ToList();
            destroys.RemoveAll(d => d.Value <= Time.time);
            foreach (KeyValuePair<Object, float> d in due)
            {
                DestroyNow(d.Key);
            }

            SceneManagement.SceneManager.LoadPending();
        }

        private static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        internal static void Step(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.until = wait != null ? Time.time + wait.seconds : float.MinValue;
            // WaitForEndOfFrame resumes in this frame's coroutine pass, anything else in a later frame.
            r.afterFrame = r.body.Current is WaitForEndOfFrame ? frame - 1 : frame;
        }

        // Each pair of enabled colliders on active objects whose boxes begin to overlap gets
        // OnTriggerEnter, once per contact.
        private static void Triggers()
        {
            Collider[] all = Object.FindObjectsOfType<Collider>();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
            {
                for (int j = i + 1; j < all.Length; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Any two colliders count here, whatever their trigger setting and without a
                    // Rigidbody, and staying in or leaving contact sends nothing. Unity needs a
                    // Rigidbody on one side and a trigger, and it also sends OnTriggerStay and
                    // OnTriggerExit.
                    if (!a.enabled || !b.enabled || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !Overlap(a, b))
                    {
                        continue;
                    }
                    now.Add((a, b));
                    if (!contacts.Contains((a, b)))
                    {
                        a.gameObject.SendMessage("OnTriggerEnter", b);
                        b.gameObject.SendMessage("OnTriggerEnter", a);
                    }
                }
            }
            contacts = now;
        }

        private static bool Overlap(Collider a, Collider b)
        {
            Vector3 pa = a.transform.position, pb = b.transform.position, sa = Size(a), sb = Size(b);
            // The boxes are axis-aligned and ignore rotation, scale and the collider's center, all
            // of which Unity's BoxCollider takes into account.
            return Math.Abs(pa.x - pb.x) * 2 <= sa.x + sb.x && Math.Abs(pa.y - pb.y) * 2 <= sa.y + sb.y && Math.Abs(pa.z - pb.z) * 2 <= sa.z + sb.z;
        }

        private static Vector3 Size(Collider c)
        {
            BoxCollider box = c as BoxCollider;
            // Any collider that is not a BoxCollider is treated as a unit cube, whatever its shape
            // in Unity.
            return box != null ? box.size : Vector3.one;
        }

        // Calls a method by name, public or not, as Unity's messages do; an exception is printed
        // and the frame goes on.
        internal static object Call(Component target, string name, object arg = null)
        {
            MethodInfo m = arg != null ? Find(target.GetType(), name, 1) : null;
            m = m ?? Find(target.GetType(), name, 0);
            if (m == null)
            {
                return null;
            }
            try
            {
                if (m.GetParameters().Length == 0)
                {
                    return m.Invoke(target, null);
                }
                Type p = m.GetParameters()[0].ParameterType;
                return m.Invoke(target, new[] { p.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, p) });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return null;
            }
        }

        private static MethodInfo Find(Type type, string name, int parameters)
        {
            MethodInfo m;
            if (!methods.TryGetValue((type, name, parameters), out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
                }
                methods[(type, name, parameters)] = m;
            }
            return m;
        }

        // Awake once, then OnEnable, for a component whose object is active.
        internal static void Wake(Component c)
        {
            if (c.destroyed)
            {
                return;
            }
            bool first = !c.awake;
            c.awake = true;
            MonoBehaviour m = c as MonoBehaviour;
            if (m != null)
            {
                if (first)
                {
                    Call(m, "Awake");
                }
                if (m.enabled)
                {
                    Call(m, "OnEnable");
                }
            }
        }

        internal static void Enable(GameObject go)
        {
            if (building || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                Wake(c);
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Enable(child.gameObject);
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed)
            {
                return;
            }
            GameObject go = o as GameObject;
            Component c = o as Component;
            if (go != null)
            {
                foreach (Transform child in go.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component part in go.components.ToArray())
                {
                    DestroyNow(part);
                }
                objects.Remove(go);
                if (go.transform.parentTransform != null)
                {
                    go.transform.parentTransform.children.Remove(go.transform);
                }
            }
            else if (c != null)
            {
                // No OnDisable comes before OnDestroy here, whereas Unity first calls OnDisable on
                // an enabled behaviour of an active object.
                if (c.awake && c is MonoBehaviour)
                {
                    Call(c, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }

        // Instantiate: copies the hierarchy and every field, pointing references inside it at the
        // copies; the copy is active and wakes at once.
        internal static GameObject Clone(GameObject original, Transform parent, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    {
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            // Every instance field is copied, private ones included, unless it is
                            // marked NonSerialized; Unity's Instantiate copies only serialized
                            // fields. Class instances other than engine objects, arrays and lists
                            // are shared with the original here, whereas Unity copies serializable
                            // ones.
                            if (!f.IsDefined(typeof(NonSerializedAttribute)))
                            {
                                f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
                            }
                        }
                    }
                }
            }
            // The copy is always active and keeps the original's name, whereas Unity keeps an
            // inactive original's state and adds (Clone) to the name.
            copy.active = true;
            copy.transform.SetParent(parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Enable(copy);
            return copy;
        }

        private static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                {
                    map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
                }
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject part = CloneTree(child.gameObject, map);
                part.transform.parentTransform = copy.transform;
                copy.transform.children.Add(part.transform);
            }
            return copy;
        }

        private static object Map(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            Array array = value as Array;
            IList list = value as IList;
            Object mapped;
            if (!ReferenceEquals(o, null) && map.TryGetValue(o, out mapped))
            {
                return mapped;
            }
            if (array != null)
            {
                Array a = (Array)array.Clone();
                for (int i = 0; i < a.Length; i++)
                {
                    a.SetValue(Map(a.GetValue(i), map), i);
                }
                return a;
            }
            if (list != null)
            {
                IList l = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    l.Add(Map(item, map));
                }
                return l;
            }
            return value;
        }
    }
}
