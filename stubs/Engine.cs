// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour, coroutines) and the host's frame loop that runs it. Plain, not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed, destroyPending;
        public virtual string name { get { return objectName; } set { objectName = value; } }
        internal virtual bool IsDead => destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.IsDead, bNull = b is null || b.IsDead;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => other is Object o ? this == o : other is null && IsDead;
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static void Destroy(Object obj, float delay = 0) => EngineHost.Destroy(obj, delay);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent = null) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = EngineHost.Copy(source, map);
            EngineHost.CopyFields(map);
            copy.name = source.name + "(Clone)";
            if (parent != null) copy.transform.SetParent(parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return (T)map[original];
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool live = true;
        bool active = true;
        public Transform transform { get; private set; }
        public GameObject gameObject => this;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (Type t in components.Where(t => t != typeof(RectTransform))) Attach((Component)Activator.CreateInstance(t));
            EngineHost.objects.Add(this);
        }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// SetActive only sets the flag, and no OnEnable or OnDisable runs, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() => components.Where(c => !c.IsDead).OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.Where(c => !c.IsDead).OfType<T>().ToArray();
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        public static GameObject Find(string name) =>
            EngineHost.objects.FirstOrDefault(o => o.live && !o.IsDead && o.name == name && o.activeInHierarchy);
        /// <summary>
        /// A tag that was never defined gives an empty array in this stub, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            EngineHost.objects.Where(o => o.live && !o.IsDead && o.tag == tag && o.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => IsDead ? throw new InvalidOperationException(GetType().Name + " has been destroyed") : gameObject.transform;
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool IsDead => destroyed || gameObject is null || gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        internal float angle;

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
        }
        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// The world position adds only the parent's position, without its rotation or scale. In
        /// Unity a child's world position also follows the parent's rotation and scale.
        /// </summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
        /// <summary>
        /// Only an angle about z is kept, so any x or y rotation set here is dropped, unlike Unity,
        /// which keeps a full 3D rotation.
        /// </summary>
        public Quaternion rotation
        {
            get { return Quaternion.Euler(new Vector3(0, 0, angle)); }
            set { angle = value.angle; }
        }
        public Vector3 localEulerAngles
        {
            get { return new Vector3(0, 0, ((angle % 360) + 360) % 360); }
            set { angle = value.z; }
        }
        public void Translate(Vector3 translation, Space relativeTo = Space.Self)
        {
            if (relativeTo == Space.World) { position = position + translation; return; }
            float rad = angle * Mathf.Deg2Rad, cos = Mathf.Cos(rad), sin = Mathf.Sin(rad);
            position = position + new Vector3(translation.x * cos - translation.y * sin, translation.x * sin + translation.y * cos, translation.z);
        }
        internal float WorldScale => Math.Max(Math.Abs(localScale.x), Math.Abs(localScale.y)) * (parentTransform == null ? 1 : parentTransform.WorldScale);
    }

    public enum Space { World, Self }

    public class RectTransform : Transform
    {
        public Vector2 anchorMax = Vector2.one;
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal float resumeAt;
        internal int startedFrame;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public static void print(object message) => Console.WriteLine(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = this, startedFrame = EngineHost.frame };
            EngineHost.coroutines.Add(co);
            EngineHost.Advance(co);
            return co;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine co in EngineHost.coroutines.Where(c => c.routine == routine)) co.done = true;
        }
        // Only coroutines started by name stop by name, and the host starts none that way.
        public void StopCoroutine(string methodName) { }
    }

    /// <summary>The host's side: objects, frames, contacts and scene loading.</summary>
    public static class EngineHost
    {
        public static float FrameStep = 1 / 30f;
        public static int frame;
        public static bool QuitRequested;
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> pendingDestroys = new List<(Object, float)>();
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int sceneToLoad = -1;

        public static IEnumerable<GameObject> LiveObjects => objects.Where(o => o.live && !o.IsDead && o.activeInHierarchy);

        /// <summary>Starts a fresh run: no objects, time at zero, the data folder (created, as the engine's always exists) and its saved prefs.</summary>
        public static void Reset(string dataPath, int seed = 0)
        {
            objects.Clear(); coroutines.Clear(); pendingDestroys.Clear(); touching.Clear();
            frame = 0; sceneToLoad = -1; QuitRequested = false;
            Time.Reset(); Input.EndFrame(); Input.axes.Clear();
            Random.rng = new System.Random(seed);
            Application.persistentDataPath = dataPath;
            System.IO.Directory.CreateDirectory(dataPath);
            PlayerPrefs.Load();
            Social.Active = null;
            GooglePlayGames.PlayGamesPlatform.instance = null;
        }

        /// <summary>Takes an object (and its children) out of the scene so that it serves as a prefab.</summary>
        public static GameObject MakePrefab(GameObject obj)
        {
            obj.live = false;
            foreach (Transform child in obj.transform.children) MakePrefab(child.gameObject);
            return obj;
        }

        public static void LoadScene(int index) => sceneToLoad = index;

        public static void RunSeconds(float seconds)
        {
            for (float t = 0; t < seconds - 1e-4f && !QuitRequested; t += FrameStep) Step();
        }

        public static void Step()
        {
            frame++;
            Time.Tick(FrameStep);
            // Only Start, Update, OnTriggerEnter2D and OnCollisionEnter2D are ever called. Awake,
            // OnEnable, FixedUpdate, LateUpdate, OnDestroy and the stay and exit messages never
            // run, unlike in Unity.
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
            {
                if (b.IsDead || b.destroyPending) continue;
                b.started = true;
                Call(b, "Start");
            }
            Contacts();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToList())
                if (!b.IsDead && b.enabled && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (Coroutine co in coroutines.ToList())
                if (!co.done && co.startedFrame < frame && Time.time >= co.resumeAt) Advance(co);
            coroutines.RemoveAll(c => c.done);
            Input.EndFrame();
            EndOfFrame();
        }

        /// <summary>The end of a frame: due destroys take effect, then a requested scene loads. A UI click ends with it too.</summary>
        public static void EndOfFrame()
        {
            for (int i = 0; i < pendingDestroys.Count; i++)
            {
                if (pendingDestroys[i].at > Time.time) continue;
                Remove(pendingDestroys[i].obj);
                pendingDestroys.RemoveAt(i--);
            }
            objects.RemoveAll(o => o.destroyed);
            if (sceneToLoad >= 0)
            {
                int index = sceneToLoad;
                sceneToLoad = -1;
                foreach (GameObject o in objects.Where(o => o.live).ToList()) Remove(o);
                objects.RemoveAll(o => o.destroyed);
                touching.Clear();
                Scenes[index]();
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.live && !o.IsDead && o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled && !b.IsDead);

        internal static void Advance(Coroutine co)
        {
            if (co.owner.IsDead) { co.done = true; return; }
            if (!co.routine.MoveNext()) { co.done = true; return; }
            co.resumeAt = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
            co.startedFrame = frame;
        }

        static void Call(Component target, string method, object arg = null)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo m))
                methods[(type, method)] = m = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try { m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Console.WriteLine("Exception in " + type.Name + "." + method + ": " + e.InnerException); }
        }

        /// <summary>
        /// Each pair is tested as two circles whether or not either has a Rigidbody2D, and nothing
        /// is pushed apart. Unity sends these messages only when one of the pair has a Rigidbody2D,
        /// and it resolves solid contacts.
        /// </summary>
        static void Contacts()
        {
            var colliders = objects.Where(o => o.live && !o.IsDead && o.activeInHierarchy)
                .Select(o => o.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    float reach = a.radius * a.transform.WorldScale + b.radius * b.transform.WorldScale;
                    Vector2 gap = (Vector2)(a.transform.position - b.transform.position);
                    if (gap.magnitude > reach) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            touching.Clear();
            touching.UnionWith(now);
            foreach (var (a, b) in entered)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                foreach (var (self, other) in new[] { (a, b), (b, a) })
                    foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (trigger) Call(script, "OnTriggerEnter2D", other);
                        else Call(script, "OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject, collider = other });
            }
        }

        internal static void Destroy(Object obj, float delay)
        {
            if (obj is null) return;
            obj.destroyPending = true;
            pendingDestroys.Add((obj, Time.time + delay));
        }

        static void Remove(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        internal static GameObject Copy(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.angle = source.transform.angle;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = Copy(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform);
                childCopy.transform.localPosition = child.localPosition;
            }
            return copy;
        }

        /// <summary>Each copied component takes its original's public fields; references into the copied tree point at the copies.</summary>
        internal static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
            {
                // Only public instance fields are carried over. A private field marked
                // SerializeField starts at its default in the copy, unlike with Unity's
                // Instantiate.
                for (Type t = pair.Key.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(pair.Key);
                        if (value is Array array)
                        {
                            var copied = (Array)array.Clone();
                            for (int i = 0; i < copied.Length; i++)
                                if (copied.GetValue(i) is Object o && map.TryGetValue(o, out Object m)) copied.SetValue(m, i);
                            value = copied;
                        }
                        else if (value is Object o && map.TryGetValue(o, out Object m)) value = m;
                        // A List field is shared by reference between the original and the copy.
                        // Unity instead serializes it into a new list for the copy.
                        f.SetValue(pair.Value, value);
                    }
            }
        }
    }
}
