// Stand-in for the Unity engine's player loop, scene loading and messaging, with the host's controls:
// the host (the example program, or a test) registers scenes and prefabs, sets the pointer and keys,
// and steps frames. Nothing is drawn and no sound is played.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;
        const double Epsilon = 1e-6;

        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public long order;
        }

        internal static double now;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static List<Timer> timers = new List<Timer>();
        internal static string sceneName = "";
        internal static string pendingScene;
        internal static string prefsFile;
        static bool holdWake;
        static long timerCount;
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static List<KeyValuePair<Component, Component>> touching = new List<KeyValuePair<Component, Component>>();
        static GameObject mouseTarget;

        /// <summary>
        /// Told the name of each scene once it is built and awake.
        /// </summary>
        public static event Action<string> sceneLoaded;

        /// <summary>
        /// Ends every object, timer and saved value and starts the clock again; prefs are then kept in
        /// the given file, or for the run only.
        /// </summary>
        public static void Reset(string prefsPath = null)
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            objects.Clear();
            prefabs.Clear();
            scenes.Clear();
            sceneNames.Clear();
            timers.Clear();
            destroys.Clear();
            touching.Clear();
            mouseTarget = null;
            pendingScene = null;
            sceneName = "";
            sceneLoaded = null;
            now = 0;
            Input.held = Input.down = Input.up = false;
            Input.keyDown = null;
            Input.mousePosition = Vector3.zero;
            prefsFile = prefsPath;
            PlayerPrefs.Load();
        }

        /// <summary>
        /// build makes the scene's objects; none of them wakes until all are made.
        /// </summary>
        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
            sceneNames.Add(name);
        }

        /// <summary>
        /// Takes the object out of the scene and keeps it, inert, as a prefab that Resources.Load finds by
        /// its name and Instantiate copies.
        /// </summary>
        public static GameObject RegisterPrefab(GameObject go)
        {
            MakePrefab(go);
            prefabs[go.name] = go;
            return go;
        }

        public static GameObject MakePrefab(GameObject go)
        {
            if (go.transform.parent != null)
            {
                go.transform.parentTransform.children.Remove(go.transform);
                go.transform.parentTransform = null;
            }
            go.isPrefab = true;
            ForTree(go, o => objects.Remove(o));
            return go;
        }

        /// <summary>
        /// The first active object of that name, else one hidden under an active parent (or at the
        /// root), unlike GameObject.Find.
        /// </summary>
        public static GameObject Find(string name)
        {
            return GameObject.Find(name) ?? objects.Find(go => go.name == name
                && (go.transform.parent == null || go.transform.parent.gameObject.activeInHierarchy));
        }

        /// <summary>
        /// The material a renderer shows: its colour and float properties.
        /// </summary>
        public static string Describe(Renderer renderer)
        {
            Material m = renderer.shownMaterial;
            string text = m.name + " " + m.color;
            foreach (KeyValuePair<string, float> pair in m.floats)
            {
                text += " " + pair.Key + "=" + pair.Value.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            }
            return text;
        }

        /// <summary>
        /// Moves the pointer to a screen position; a change of held is a press or a release in the next
        /// frame.
        /// </summary>
        public static void SetPointer(Vector3 screenPosition, bool held)
        {
            Input.mousePosition = screenPosition;
            Input.down |= held && !Input.held;
            Input.up |= !held && Input.held;
            Input.held = held;
        }

        public static void PressKey(KeyCode key)
        {
            Input.keyDown = key;
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++)
            {
                Step();
            }
        }

        /// <summary>
        /// One frame: a due scene load, Start, physics, mouse messages, Update, due Destroys, then due
        /// Invokes and coroutines; then the clock advances.
        /// </summary>
        public static void Step()
        {
            if (pendingScene != null)
            {
                LoadNow();
            }
            RunStarts();
            Simulate();
            SendMouseMessages();
            // Only Update is sent in the frame; FixedUpdate and LateUpdate, which Unity also
            // calls, are never called here.
            foreach (MonoBehaviour b in ActiveComponents<MonoBehaviour>())
            {
                if (b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    Call(b, "Update", null, false);
                }
            }
            for (int i = 0; i < destroys.Count; i++)
            {
                if (destroys[i].Value <= now + Epsilon)
                {
                    Object o = destroys[i].Key;
                    destroys.RemoveAt(i--);
                    DestroyNow(o);
                }
            }
            RunTimers();
            Input.down = Input.up = false;
            Input.keyDown = null;
            now += FrameTime;
        }

        static void LoadNow()
        {
            string name = pendingScene;
            pendingScene = null;
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.Log("Scene '" + name + "' is not registered");
                return;
            }
            foreach (GameObject go in objects.ToArray())
            {
                if (go.transform.parent == null && !go.kept)
                {
                    DestroyNow(go);
                }
            }
            sceneName = name;
            int first = objects.Count;
            holdWake = true;
            try
            {
                build();
            }
            finally
            {
                holdWake = false;
            }
            foreach (GameObject go in objects.GetRange(first, objects.Count - first))
            {
                WakeObject(go);
            }
            if (sceneLoaded != null)
            {
                sceneLoaded(name);
            }
            foreach (MonoBehaviour b in ActiveComponents<MonoBehaviour>())
            {
                // Unity passes the scene's build index; here it is the place of the first
                // RegisterScene call with this name.
                Call(b, "OnLevelWasLoaded", sceneNames.IndexOf(name), true);
            }
        }

        static void RunStarts()
        {
            for (int round = 0; round < 10; round++)
            {
                List<MonoBehaviour> waiting = new List<MonoBehaviour>();
                foreach (MonoBehaviour b in ActiveComponents<MonoBehaviour>())
                {
                    if (b.awoken && !b.started && b.enabled)
                    {
                        waiting.Add(b);
                    }
                }
                if (waiting.Count == 0)
                {
                    return;
                }
                foreach (MonoBehaviour b in waiting)
                {
                    if (!b.started && b.enabled && b.gameObject.activeInHierarchy && !b.destroyed)
                    {
                        b.started = true;
                        Call(b, "Start", null, false);
                    }
                }
            }
        }

        static void Simulate()
        {
            // Gravity here is a fixed 9.81, applied once per 1/60 s frame, and only velocity moves
            // a body; Unity takes Physics.gravity and Physics2D.gravity and steps physics at its
            // own fixed timestep.
            foreach (Rigidbody body in ActiveComponents<Rigidbody>())
            {
                if (body.useGravity)
                {
                    body.velocity.y -= 9.81f * FrameTime;
                }
                body.transform.position += body.velocity * FrameTime;
            }
            foreach (Rigidbody2D body in ActiveComponents<Rigidbody2D>())
            {
                body.velocity.y -= 9.81f * body.gravityScale * FrameTime;
                body.transform.position += (Vector3)body.velocity * FrameTime;
            }
            List<KeyValuePair<Component, Component>> current = new List<KeyValuePair<Component, Component>>();
            // Every overlapping pair gets trigger messages, whether or not either has a Rigidbody,
            // and no pair is ever pushed apart; in Unity a trigger pair needs a Rigidbody, and
            // solid colliders collide instead.
            FindOverlaps(new List<Component>(ActiveComponents<Collider>()), true, current);
            FindOverlaps(new List<Component>(ActiveComponents<Collider2D>()), false, current);
            List<KeyValuePair<Component, Component>> before = touching;
            touching = current;
            foreach (KeyValuePair<Component, Component> pair in current)
            {
                string message = before.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
                SendTrigger(pair.Key, pair.Value, message);
            }
            foreach (KeyValuePair<Component, Component> pair in before)
            {
                if (current.Contains(pair))
                {
                    continue;
                }
                bool bothHere = pair.Key.gameObject.activeInHierarchy && pair.Value.gameObject.activeInHierarchy
                    && !pair.Key.destroyed && !pair.Value.destroyed;
                if (!bothHere || !Related(pair.Key.transform, pair.Value.transform))
                {
                    SendTrigger(pair.Key, pair.Value, "OnTriggerExit");
                }
            }
        }

        /// <summary>
        /// An object and its own descendants never touch.
        /// </summary>
        static void FindOverlaps(List<Component> colliders, bool withDepth, List<KeyValuePair<Component, Component>> found)
        {
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Component a = colliders[i];
                    Component b = colliders[j];
                    if (!Related(a.transform, b.transform) && Bounds(a).Intersects(Bounds(b), withDepth))
                    {
                        found.Add(new KeyValuePair<Component, Component>(a, b));
                    }
                }
            }
        }

        static Bounds Bounds(Component c)
        {
            return c is Collider ? ((Collider)c).bounds : ((Collider2D)c).bounds;
        }

        static bool Related(Transform a, Transform b)
        {
            for (Transform t = a; t != null; t = t.parent)
            {
                if (t == b)
                {
                    return true;
                }
            }
            for (Transform t = b; t != null; t = t.parent)
            {
                if (t == a)
                {
                    return true;
                }
            }
            return false;
        }

        static void SendTrigger(Component a, Component b, string message)
        {
            if (a is Collider2D)
            {
                message += "2D";
            }
            if (!a.destroyed && a.gameObject.activeInHierarchy)
            {
                Send(a.gameObject, message, b);
            }
            if (!b.destroyed && b.gameObject.activeInHierarchy)
            {
                Send(b.gameObject, message, a);
            }
        }

        static void SendMouseMessages()
        {
            if (Input.down)
            {
                mouseTarget = PointerTarget();
                if (mouseTarget != null)
                {
                    Send(mouseTarget, "OnMouseDown", null);
                }
            }
            if (Input.up && mouseTarget != null)
            {
                GameObject target = mouseTarget;
                mouseTarget = null;
                Send(target, "OnMouseUp", null);
                if (target != null && PointerTarget() == target)
                {
                    Send(target, "OnMouseUpAsButton", null);
                }
            }
        }

        /// <summary>
        /// The nearest active collider, 3D or 2D, under the pointer.
        /// </summary>
        static GameObject PointerTarget()
        {
            Camera camera = Camera.main;
            if (camera == null)
            {
                return null;
            }
            Vector3 p = camera.ScreenToWorldPoint(Input.mousePosition);
            GameObject best = null;
            float bestDistance = float.MaxValue;
            foreach (Collider c in ActiveComponents<Collider>())
            {
                Bounds b = c.bounds;
                float distance = Math.Max(0, b.min.z - p.z);
                if (b.Contains2D(p) && b.max.z >= p.z && distance < bestDistance)
                {
                    best = c.gameObject;
                    bestDistance = distance;
                }
            }
            foreach (Collider2D c in ActiveComponents<Collider2D>())
            {
                float distance = Math.Max(0, c.transform.position.z - p.z);
                if (c.bounds.Contains2D(p) && distance < bestDistance)
                {
                    best = c.gameObject;
                    bestDistance = distance;
                }
            }
            return best;
        }

        static void RunTimers()
        {
            for (int guard = 0; guard < 100000; guard++)
            {
                Timer next = null;
                foreach (Timer t in timers)
                {
                    if (t.due <= now + Epsilon && (next == null || t.due < next.due || (t.due == next.due && t.order < next.order)))
                    {
                        next = t;
                    }
                }
                if (next == null)
                {
                    return;
                }
                timers.Remove(next);
                if (next.owner.destroyed)
                {
                    continue;
                }
                if (next.routine != null)
                {
                    Resume(next);
                }
                else
                {
                    Call(next.owner, next.method, null, false);
                }
            }
        }

        internal static void AddTimer(Timer t)
        {
            t.order = ++timerCount;
            timers.Add(t);
        }

        /// <summary>
        /// Runs a coroutine to its next yield: WaitForSeconds resumes it that much later, anything else
        /// at the next frame.
        /// </summary>
        internal static void Resume(Timer t)
        {
            try
            {
                if (!t.routine.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return;
            }
            WaitForSeconds wait = t.routine.Current as WaitForSeconds;
            t.due = now + (wait != null ? wait.seconds : FrameTime / 2);
            AddTimer(t);
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, double>(obj, now + delay));
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy)
                {
                    Deactivate(go);
                }
                if (go.transform.parent != null)
                {
                    go.transform.parentTransform.children.Remove(go.transform);
                }
                ForTree(go, o =>
                {
                    o.destroyed = true;
                    objects.Remove(o);
                    foreach (Component c in o.components)
                    {
                        if (c is MonoBehaviour && ((MonoBehaviour)c).awoken)
                        {
                            Call(c, "OnDestroy", null, false);
                        }
                        c.destroyed = true;
                    }
                });
            }
            else if (obj is Component && !(obj is Transform))
            {
                Component c = (Component)obj;
                Behaviour b = c as Behaviour;
                if (b != null && b.onEnableSent)
                {
                    SetEnabledState(b, false);
                }
                // Destroying a lone script sends OnDisable but never OnDestroy here; Unity also
                // sends OnDestroy to a script whose Awake ran.
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else if (!(obj is Transform))
            {
                obj.destroyed = true;
            }
            timers.RemoveAll(t => t.owner.destroyed);
        }

        static void ForTree(GameObject go, Action<GameObject> action)
        {
            action(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                ForTree(child.gameObject, action);
            }
        }

        internal static IEnumerable<T> ActiveComponents<T>() where T : class
        {
            foreach (GameObject go in objects.ToArray())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components.ToArray())
                {
                    if (c is T && !c.destroyed)
                    {
                        yield return c as T;
                    }
                }
            }
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static void ComponentAdded(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && !holdWake && c.gameObject.activeInHierarchy)
            {
                Wake(b);
            }
        }

        internal static void ActiveChanged(GameObject go, bool was)
        {
            if (holdWake)
            {
                return;
            }
            bool isNow = go.activeInHierarchy;
            if (!was && isNow)
            {
                Activate(go);
            }
            else if (was && !isNow)
            {
                Deactivate(go);
            }
        }

        static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            WakeObject(go);
            foreach (Transform child in go.transform.children.ToArray())
            {
                Activate(child.gameObject);
            }
        }

        static void WakeObject(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && !b.destroyed && go.activeInHierarchy)
                {
                    Wake(b);
                }
            }
        }

        /// <summary>
        /// Awake once; then OnEnable unless Awake left the object inactive.
        /// </summary>
        static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake", null, false);
            }
            if (b.enabled && !b.onEnableSent && b.gameObject.activeInHierarchy && !b.destroyed)
            {
                SetEnabledState(b, true);
            }
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.onEnableSent)
                {
                    SetEnabledState(b, false);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Deactivate(child.gameObject);
            }
        }

        /// <summary>
        /// OnEnable or OnDisable; a disabled object's coroutines end, as in Unity.
        /// </summary>
        internal static void SetEnabledState(Behaviour b, bool enabled)
        {
            b.onEnableSent = enabled;
            if (!enabled)
            {
                timers.RemoveAll(t => t.owner == b && t.routine != null && !b.gameObject.activeInHierarchy);
            }
            Call(b, enabled ? "OnEnable" : "OnDisable", null, false);
        }

        /// <summary>
        /// Sends a message to every script of the object; true when one of them has the method.
        /// </summary>
        internal static bool Send(GameObject go, string method, object value)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour && !c.destroyed)
                {
                    received |= Call(c, method, value, value != null);
                }
            }
            return received;
        }

        /// <summary>
        /// Calls a method by name, of any access, taking the value or nothing.
        /// </summary>
        static bool Call(Component target, string name, object value, bool withValue)
        {
            MethodInfo m = FindMethod(target.GetType(), name, withValue);
            if (m == null)
            {
                return false;
            }
            ParameterInfo[] ps = m.GetParameters();
            object[] args = new object[ps.Length];
            if (ps.Length == 1)
            {
                object arg = withValue ? value : (ps[0].HasDefaultValue ? ps[0].DefaultValue : null);
                if (arg != null && !ps[0].ParameterType.IsInstanceOfType(arg) && arg is IConvertible)
                {
                    arg = Convert.ChangeType(arg, ps[0].ParameterType, System.Globalization.CultureInfo.InvariantCulture);
                }
                args[0] = arg;
            }
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(name + " on " + target.name + ": " + e.InnerException);
            }
            return true;
        }

        static MethodInfo FindMethod(Type type, string name, bool withValue)
        {
            string key = type.FullName + "." + name + "/" + withValue;
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
            {
                return found;
            }
            MethodInfo none = null;
            MethodInfo one = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name)
                    {
                        continue;
                    }
                    int count = m.GetParameters().Length;
                    if (count == 0 && none == null)
                    {
                        none = m;
                    }
                    else if (count == 1 && one == null)
                    {
                        one = m;
                    }
                }
            }
            found = withValue ? (one ?? none) : (none ?? one);
            methods[key] = found;
            return found;
        }

        /// <summary>
        /// Instantiate: copies the whole hierarchy and points references inside it at the copies.
        /// </summary>
        internal static Object Clone(Object original, Action<GameObject> place)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = source.transform.position;
            copy.transform.localRotation = source.transform.rotation;
            foreach (Object o in map.Values)
            {
                Component c = o as Component;
                if (c != null && !(c is Transform))
                {
                    PointAtCopies(c, map);
                    c.OnCloned();
                }
            }
            if (place != null)
            {
                place(copy);
            }
            if (!holdWake)
            {
                Activate(copy);
            }
            return original is GameObject ? copy : map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.isActive = source.isActive;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            if (parent != null)
            {
                go.transform.parentTransform = parent;
                parent.children.Add(go.transform);
            }
            foreach (Component c in source.components)
            {
                if (!(c is Transform) && !c.destroyed)
                {
                    Component copy = (Component)c.ShallowCopy();
                    copy.gameObject = go;
                    go.components.Add(copy);
                    map[c] = copy;
                }
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, go.transform, map);
            }
            return go;
        }

        static void PointAtCopies(Component c, Dictionary<Object, Object> map)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = f.GetValue(c);
                    Object o = value as Object;
                    Object copy;
                    Array array = value as Array;
                    if (o != null && map.TryGetValue(o, out copy))
                    {
                        f.SetValue(c, copy);
                    }
                    else if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
                    {
                        Array copies = (Array)array.Clone();
                        for (int i = 0; i < copies.Length; i++)
                        {
                            Object item = copies.GetValue(i) as Object;
                            if (item != null && map.TryGetValue(item, out copy))
                            {
                                copies.SetValue(copy, i);
                            }
                        }
                        f.SetValue(c, copies);
                    }
                }
            }
        }
    }
}
