// Stand-in for the Unity player that hosts the scripts: the scene's objects, the life-cycle calls, coroutines,
// Invoke, deferred Destroy, Instantiate, the 2D overlap physics and input dispatch. The start and the tests
// drive it through its public calls (load a scene, run frames, click, touch, broadcast).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public const double FrameTime = 1.0 / 60.0;
        internal const float FixedStep = 0.02f;
        const double Epsilon = 1e-7;
        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        sealed class Invocation
        {
            internal MonoBehaviour owner;
            internal MethodInfo method;
            internal double at;
            internal float rate;
        }

        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();
        static readonly List<Animator> animators = new List<Animator>();
        static readonly List<Collider2D> colliders = new List<Collider2D>();
        internal static readonly List<Camera> Cameras = new List<Camera>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<KeyValuePair<Object, double>> timedDestroys = new List<KeyValuePair<Object, double>>();
        static readonly List<Object> pendingDestroys = new List<Object>();
        static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static double fixedDebt;
        static int frame;
        static bool loading;

        // What the screen showed: clips played (the start clears it on show) and the GUI buttons of the last frame.
        public static readonly List<string> PlayedClips = new List<string>();
        public static readonly List<string> GuiButtons = new List<string>();

        public static IReadOnlyList<GameObject> Roots { get { return roots; } }

        // A fresh launch: the old scene is gone, time and Random start again, PlayerPrefs are read again from their file.
        public static void Reset()
        {
            // Unlike Unity unloading a scene, the old objects are only marked destroyed, and no
            // OnDisable or OnDestroy runs.
            foreach (GameObject root in roots)
                MarkDestroyed(root);
            roots.Clear();
            scripts.Clear();
            unstarted.Clear();
            animators.Clear();
            colliders.Clear();
            Cameras.Clear();
            coroutines.Clear();
            invocations.Clear();
            timedDestroys.Clear();
            pendingDestroys.Clear();
            contacts.Clear();
            fixedDebt = 0;
            frame = 0;
            Time.now = 0;
            Time.timeScale = 1f;
            Time.deltaTime = 0;
            Physics2D.Reset();
            // The seed is fixed, so each launch draws the same numbers, where Unity seeds its
            // generator differently on every run.
            Random.InitState(7);
            PlayerPrefs.Reload();
            Input.acceleration = Vector3.zero;
            PlayedClips.Clear();
            GuiButtons.Clear();
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
                c.destroyed = true;
            foreach (Transform child in go.transform.children)
                MarkDestroyed(child.gameObject);
        }

        // Builds a scene as Unity loads one: every field is set before the first Awake.
        public static void LoadScene(Action build)
        {
            loading = true;
            try
            {
                build();
            }
            finally
            {
                loading = false;
            }
            foreach (GameObject root in roots.ToArray())
            {
                if (root.active && !root.destroyed)
                    Wake(root);
            }
        }

        // Runs frames for a span of real time.
        public static void Wait(double seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            // Every frame is 1/60 s of scaled time rather than a measured one as in Unity. At
            // timeScale 1 the fixed-step debt reaches 0.02 on five of every six frames, so five
            // FixedUpdate steps run per six frames.
            double dt = FrameTime * Time.timeScale;
            Time.now += dt;
            fixedDebt += dt;
            while (fixedDebt >= FixedStep - Epsilon)
            {
                fixedDebt -= FixedStep;
                Time.deltaTime = FixedStep;
                RunStarts();
                ForEachScript("FixedUpdate");
                StepPhysics();
            }
            Time.deltaTime = (float)dt;
            RunStarts();
            // No LateUpdate pass runs, unlike Unity, which calls it after Update every frame.
            ForEachScript("Update");
            foreach (Animator a in animators.ToArray())
            {
                if (!a.destroyed && a.enabled && a.gameObject.activeInHierarchy)
                    Guard(() => a.Tick(Time.deltaTime));
            }
            // Coroutines resume after the animators here, whereas Unity resumes them between
            // Update and its animation update.
            RunCoroutines();
            RunInvokes();
            for (int i = timedDestroys.Count - 1; i >= 0; i--)
            {
                if (timedDestroys[i].Value <= Time.now + Epsilon)
                {
                    pendingDestroys.Add(timedDestroys[i].Key);
                    timedDestroys.RemoveAt(i);
                }
            }
            GuiButtons.Clear();
            // OnGUI runs once a frame here, where Unity calls it at least twice, for layout and
            // for repaint.
            ForEachScript("OnGUI");
            while (pendingDestroys.Count > 0)
            {
                Object[] batch = pendingDestroys.ToArray();
                pendingDestroys.Clear();
                foreach (Object o in batch)
                    DestroyNow(o);
            }
            scripts.RemoveAll(s => s.destroyed);
            animators.RemoveAll(a => a.destroyed);
            colliders.RemoveAll(c => c.destroyed);
        }

        // ---- input, as the EventSystem sends it ----

        public static void Click(GameObject target)
        {
            Button button = target.GetComponent<Button>();
            if (button != null && button.enabled)
                Guard(button.onClick.Invoke);
            else
                Bubble<IPointerClickHandler>(target, h => h.OnPointerClick(new PointerEventData { position = target.transform.position }));
        }

        public static void Press(GameObject target, Vector2 screenPoint)
        {
            var e = new PointerEventData { position = screenPoint };
            Bubble<IInitializePotentialDragHandler>(target, h => h.OnInitializePotentialDrag(e));
            Bubble<IPointerDownHandler>(target, h => h.OnPointerDown(e));
        }

        public static void Drag(GameObject target, Vector2 screenPoint)
        {
            var e = new PointerEventData { position = screenPoint };
            Bubble<IDragHandler>(target, h => h.OnDrag(e));
        }

        public static void Release(GameObject target, Vector2 screenPoint)
        {
            var e = new PointerEventData { position = screenPoint };
            // Release sends no click, though Unity's EventSystem does when the pointer goes up
            // over the object it went down on; only Click sends one. OnEndDrag also goes out even
            // when no drag began, which Unity skips.
            Bubble<IPointerUpHandler>(target, h => h.OnPointerUp(e));
            Bubble<IEndDragHandler>(target, h => h.OnEndDrag(e));
        }

        // The event goes to the nearest object, this one or a parent, that handles it.
        static void Bubble<T>(GameObject target, Action<T> send)
        {
            for (Transform t = target.transform; t != null; t = t.parent)
            {
                T[] handlers = t.gameObject.components.Where(c => c is T && !(c is Behaviour b && !b.enabled)).Cast<T>().ToArray();
                if (handlers.Length == 0)
                    continue;
                foreach (T h in handlers)
                    Guard(() => send(h));
                return;
            }
        }

        // Sends a message to every script of every active object, as Unity sends OnApplicationPause.
        public static void Broadcast(string methodName, object value = null)
        {
            foreach (MonoBehaviour s in scripts.ToArray())
            {
                if (s.destroyed || !s.awoke || !s.gameObject.activeInHierarchy)
                    continue;
                MethodInfo m = Message(s.GetType(), methodName, value != null);
                if (m != null)
                    Call(s, m, Arguments(m, value));
            }
        }

        // ---- objects ----

        internal static void AddRoot(GameObject go)
        {
            roots.Add(go);
        }

        internal static void Register(Component c)
        {
            if (c is Collider2D collider)
                colliders.Add(collider);
            else if (c is Animator animator)
                animators.Add(animator);
            else if (c is Camera camera)
                Cameras.Add(camera);
        }

        internal static void Added(Component c)
        {
            if (!loading && c is MonoBehaviour s && c.gameObject.activeInHierarchy)
                Awaken(s);
        }

        static void Awaken(MonoBehaviour s)
        {
            s.awoke = true;
            scripts.Add(s);
            unstarted.Add(s);
            Call(s, "Awake");
            if (s.enabled && !s.destroyed)
                Call(s, "OnEnable");
        }

        // Awake for the scripts that never woke, OnEnable for the others, parents before children.
        static void Wake(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour s && !s.destroyed)
                {
                    if (!s.awoke)
                        Awaken(s);
                    else if (s.enabled)
                        Call(s, "OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.active && !child.destroyed)
                    Wake(child.gameObject);
            }
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.active == value)
                return;
            bool was = go.activeInHierarchy;
            go.active = value;
            if (!loading)
                ActivationChanged(go, was);
        }

        static void ActivationChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (!was && now)
            {
                Wake(go);
            }
            else if (was && !now)
            {
                // Becoming inactive calls no OnDisable, unlike Unity; only the coroutines of
                // scripts that are now in an inactive object stop.
                foreach (Coroutine c in coroutines)
                {
                    if (!c.owner.gameObject.activeInHierarchy)
                        c.done = true;
                }
            }
        }

        internal static void SetParent(Transform t, Transform parent, bool worldPositionStays)
        {
            Vector3 position = t.position;
            Quaternion rotation = t.rotation;
            bool was = t.gameObject.activeInHierarchy;
            if (t.parentTransform != null)
                t.parentTransform.children.Remove(t);
            else
                roots.Remove(t.gameObject);
            t.parentTransform = parent;
            if (parent != null)
                parent.children.Add(t);
            else
                roots.Add(t.gameObject);
            if (worldPositionStays)
            {
                t.position = position;
                t.rotation = rotation;
            }
            if (!loading)
                ActivationChanged(t.gameObject, was);
        }

        internal static GameObject Find(string name)
        {
            foreach (GameObject root in roots)
            {
                GameObject found = FindIn(root, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        static GameObject FindIn(GameObject go, string name)
        {
            if (!go.active || go.destroyed)
                return null;
            if (go.name == name)
                return go;
            foreach (Transform child in go.transform.children)
            {
                GameObject found = FindIn(child.gameObject, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal static void SendMessage(GameObject go, string methodName, object value)
        {
            if (!go.activeInHierarchy)
                return;
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour s) || s.destroyed)
                    continue;
                MethodInfo m = Message(s.GetType(), methodName, value != null);
                if (m == null)
                    continue;
                received = true;
                Call(s, m, Arguments(m, value));
            }
            if (!received)
                Debug.LogError("no method " + methodName + " on " + go.name);
        }

        static object[] Arguments(MethodInfo m, object value)
        {
            ParameterInfo[] ps = m.GetParameters();
            if (ps.Length == 0)
                return null;
            Type type = ps[0].ParameterType;
            if (value == null)
                return new[] { type.IsValueType ? Activator.CreateInstance(type) : null };
            return new[] { type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type) };
        }

        internal static void Destroy(Object obj, float t)
        {
            if (Object.IsNull(obj))
                return;
            if (t > 0)
                timedDestroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t));
            else
                pendingDestroys.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            if (obj is GameObject go)
            {
                if (go.transform.parentTransform != null)
                    go.transform.parentTransform.children.Remove(go.transform);
                else
                    roots.Remove(go);
                DestroyTree(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("a transform stays with its object: " + obj.name);
            }
            else if (obj is Component c)
            {
                c.owner.components.Remove(c);
                DestroyComponent(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                DestroyComponent(c);
            foreach (Transform child in go.transform.children.ToArray())
                DestroyTree(child.gameObject);
            go.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            // Only OnDestroy runs, whereas Unity calls OnDisable first for an enabled script on an
            // active object.
            if (c is MonoBehaviour s && s.awoke && !s.destroyed)
                Call(s, "OnDestroy");
            c.destroyed = true;
        }

        // ---- Instantiate: the whole hierarchy, new scripts with their serialized fields, references into the copy remapped ----

        internal static T Instantiate<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (Object.IsNull(original))
                throw new ArgumentException("nothing to clone");
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map)
            {
                if (pair.Key is MonoBehaviour)
                    CopyFields(pair.Key, pair.Value, map);
            }
            Transform t = clone.transform;
            t.parentTransform = parent;
            if (parent != null)
                parent.children.Add(t);
            else
                roots.Add(clone);
            if (position.HasValue)
            {
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            if (!loading && clone.activeInHierarchy)
                Wake(clone);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes, false);
            go.tag = source.tag;
            go.layer = source.layer;
            go.active = source.active;
            go.transform.localPos = source.transform.localPos;
            go.transform.localRot = source.transform.localRot;
            go.transform.localScl = source.transform.localScl;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed)
                    continue;
                Component copy;
                if (c is MonoBehaviour s)
                {
                    var script = (MonoBehaviour)Activator.CreateInstance(c.GetType(), true);
                    script.enabled = s.enabled;
                    copy = script;
                }
                else
                {
                    copy = c.CloneState();
                }
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                if (child.destroyed)
                    continue;
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentTransform = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        // Unity serializes public fields and [SerializeField] private ones of serializable types.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(AnyInstance))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || !Serializable(f.FieldType))
                        continue;
                    if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        f.SetValue(to, Remap(f.GetValue(from), map));
                }
            }
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray)
                return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return Serializable(t.GetGenericArguments()[0]);
            // Fields of the game's own [Serializable] classes and structs are left out and keep
            // the new instance's initial values, though Unity copies them.
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Namespace == typeof(Vector3).Namespace);
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array array)
            {
                var result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    result.SetValue(Remap(array.GetValue(i), map), i);
                return result;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var result = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                    result.Add(Remap(item, map));
                return result;
            }
            return value;
        }

        // ---- scripts' callbacks ----

        static MethodInfo Method(Type type, string name, int parameters)
        {
            string key = type.FullName + ":" + name + ":" + parameters;
            if (!methodCache.TryGetValue(key, out MethodInfo found))
            {
                for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    found = t.GetMethods(AnyInstance).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameters);
                methodCache[key] = found;
            }
            return found;
        }

        static MethodInfo Message(Type type, string name, bool withValue)
        {
            return Method(type, name, withValue ? 1 : 0) ?? Method(type, name, withValue ? 0 : 1);
        }

        static void Call(MonoBehaviour s, string name)
        {
            MethodInfo m = Method(s.GetType(), name, 0);
            if (m != null)
                Call(s, m, null);
        }

        static void Call(object target, MethodInfo m, object[] args)
        {
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException ?? e);
            }
        }

        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                LogException(e);
            }
        }

        // As Unity logs an exception in a callback: the frame goes on.
        static void LogException(Exception e)
        {
            StackFrame top = new StackTrace(e).GetFrame(0);
            MethodBase where = top == null ? null : top.GetMethod();
            // Only the exception's type, message and the method that threw are printed, where
            // Unity logs the whole stack trace.
            Console.WriteLine("Error: " + e.GetType().Name + ": " + e.Message + (where == null ? "" : " (at " + where.DeclaringType.Name + "." + where.Name + ")"));
        }

        static void RunStarts()
        {
            for (int i = 0; i < unstarted.Count; i++)
            {
                MonoBehaviour s = unstarted[i];
                if (s.destroyed)
                {
                    unstarted.RemoveAt(i--);
                }
                else if (s.enabled && s.gameObject.activeInHierarchy)
                {
                    unstarted.RemoveAt(i--);
                    s.started = true;
                    Call(s, "Start");
                }
            }
        }

        static void ForEachScript(string name)
        {
            int count = scripts.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour s = scripts[i];
                if (!s.started || s.destroyed || !s.enabled || !s.gameObject.activeInHierarchy)
                    continue;
                MethodInfo m = Method(s.GetType(), name, 0);
                if (m != null)
                    Call(s, m, null);
            }
        }

        // ---- coroutines and Invoke, in scaled time ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("no coroutine on inactive object " + owner.name);
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                c.done = true;
                LogException(e);
                return;
            }
            if (c.routine.Current is WaitForSeconds wait)
            {
                c.wakeAt = Time.now + wait.seconds;
            }
            else
            {
                // Any yield but WaitForSeconds waits one frame. A yielded Coroutine or IEnumerator
                // is neither run nor waited for as Unity would, and WaitForEndOfFrame or
                // WaitForFixedUpdate also resume only in the next frame's pass.
                c.wakeAt = -1;
                c.frame = frame;
            }
        }

        static void RunCoroutines()
        {
            int count = coroutines.Count;
            for (int i = 0; i < count; i++)
            {
                Coroutine c = coroutines[i];
                if (c.done)
                    continue;
                if (c.owner.destroyed)
                    c.done = true;
                else if (c.wakeAt >= 0 ? Time.now >= c.wakeAt - Epsilon : frame > c.frame)
                    Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines)
            {
                if (ReferenceEquals(c.owner, owner))
                    c.done = true;
            }
        }

        internal static void Invoke(MonoBehaviour owner, string name, float time, float repeatRate)
        {
            MethodInfo m = Method(owner.GetType(), name, 0);
            if (m == null)
            {
                Debug.LogError("no method " + name + " on " + owner.GetType().Name + " to invoke");
                return;
            }
            invocations.Add(new Invocation { owner = owner, method = m, at = Time.now + time, rate = repeatRate });
        }

        internal static void CancelInvoke(MonoBehaviour owner)
        {
            invocations.RemoveAll(i => ReferenceEquals(i.owner, owner));
        }

        static void RunInvokes()
        {
            while (true)
            {
                Invocation next = null;
                foreach (Invocation i in invocations)
                {
                    if (i.at <= Time.now + Epsilon && (next == null || i.at < next.at))
                        next = i;
                }
                if (next == null)
                    return;
                if (next.rate > 0 && !next.owner.destroyed)
                    next.at += next.rate;
                else
                    invocations.Remove(next);
                if (!next.owner.destroyed)
                    Call(next.owner, next.method, null);
            }
        }

        // ---- physics: after each fixed step, the pairs that begin to overlap ----

        static void StepPhysics()
        {
            // Any two enabled colliders on different objects that overlap make contact, with or
            // without a Rigidbody2D, where Unity needs a body on at least one. Only the start of a
            // contact is reported, with no Stay or Exit messages.
            var byLayer = new List<Collider2D>[32];
            foreach (Collider2D c in colliders)
            {
                if (!c.destroyed && c.enabled && c.gameObject.activeInHierarchy)
                    (byLayer[c.gameObject.layer] ??= new List<Collider2D>()).Add(c);
            }
            var touching = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int l1 = 0; l1 < 32; l1++)
            {
                for (int l2 = l1; l2 < 32 && byLayer[l1] != null; l2++)
                {
                    if (byLayer[l2] == null || Physics2D.GetIgnoreLayerCollision(l1, l2))
                        continue;
                    List<Collider2D> a = byLayer[l1], b = byLayer[l2];
                    for (int i = 0; i < a.Count; i++)
                    {
                        for (int j = l1 == l2 ? i + 1 : 0; j < b.Count; j++)
                        {
                            if (ReferenceEquals(a[i].owner, b[j].owner) || !Collider2D.Overlap(a[i], b[j]))
                                continue;
                            var pair = (a[i], b[j]);
                            touching.Add(pair);
                            if (!contacts.Contains(pair) && !contacts.Contains((b[j], a[i])))
                                entered.Add(pair);
                        }
                    }
                }
            }
            contacts = touching;
            foreach (var (a, b) in entered)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a.owner, "OnTriggerEnter2D", b);
                    Send(b.owner, "OnTriggerEnter2D", a);
                }
                else
                {
                    Send(a.owner, "OnCollisionEnter2D", new Collision2D(b));
                    Send(b.owner, "OnCollisionEnter2D", new Collision2D(a));
                }
            }
        }

        // Physics messages reach every script of the object, disabled ones too, as in Unity.
        static void Send(GameObject go, string name, object arg)
        {
            if (go.destroyed || !go.activeInHierarchy)
                return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour s) || s.destroyed || !s.awoke)
                    continue;
                MethodInfo m = Method(s.GetType(), name, 1);
                if (m != null)
                    Call(s, m, new[] { arg });
            }
        }
    }
}
