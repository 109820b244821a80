// Stand-in for the Unity engine's player loop, written from the game's calls and the behaviour
// they rely on (shared/spec/engine-api.md §4). Its public members are the host's handle on the
// engine: register scene builders, load a scene, set the next frame's input, run frames on a game
// clock and send a message to an object. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
            public bool endOfFrame, done;
            public Coroutine waitFor;
        }

        sealed class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public int frame;
            public float at;
        }

        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool building, inFrame;
        static int frame;
        internal static string levelToLoad;

        /// <summary>Where Debug.Log and the errors caught in scripts are written.</summary>
        public static TextWriter Log = TextWriter.Null;

        /// <summary>Each exception a script threw, as "Type.Method: message".</summary>
        public static readonly List<string> Errors = new List<string>();

        /// <summary>The live objects of the loaded scene and the kept ones, in creation order.</summary>
        public static IEnumerable<GameObject> Objects
        {
            get
            {
                for (int i = 0; i < objects.Count; i++)
                    if (!objects[i].destroyed && !Root(objects[i]).asset) yield return objects[i];
            }
        }

        /// <summary>Registers the builder that creates a scene's objects, as its scene file would.</summary>
        public static void AddScene(string name, Action build) { scenes[name] = build; }

        /// <summary>Loads a scene at once (Application.LoadLevel waits for the end of the frame).</summary>
        public static void LoadLevel(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Report("Application.LoadLevel", new InvalidOperationException("Scene '" + name + "' is not registered"));
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parentTransform == null && !go.persistent && !go.asset) DestroyNow(go);
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            Application.loadedLevelName = name;
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray()) WakeTree(go);
        }

        /// <summary>An object kept out of the scene, like a prefab asset: Instantiate copies it.</summary>
        public static GameObject Prefab(string name)
        {
            GameObject go = new GameObject(name);
            go.asset = true;
            return go;
        }

        /// <summary>Text typed during the next frame: '\n' is Enter and '\b' backspace.</summary>
        public static void Type(string characters) { Input.inputString += characters; }

        /// <summary>A key that goes down in the next frame, by its name ("space", "return", "a").</summary>
        public static void Press(string key) { Input.keysDown.Add(key.ToLowerInvariant()); }

        /// <summary>The left mouse button goes down in the next frame.</summary>
        public static void Click() { Input.mouseDown = true; }

        /// <summary>Moves the mouse, in screen pixels.</summary>
        public static void MoveMouse(Vector3 position) { Input.mousePosition = position; }

        public static void Seed(int seed) { Random.rng = new System.Random(seed); }

        /// <summary>Calls the named message method on each script of the object; true if one had it.</summary>
        public static bool Send(GameObject go, string message, params object[] args)
        {
            bool received = false;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                received |= Call(mb, message, args);
            return received;
        }

        /// <summary>Advances the game clock and runs one frame.</summary>
        public static void Frame(float seconds)
        {
            // Each frame here calls only the Start, Update and OnGUI messages, with OnGUI called
            // once; Unity also calls FixedUpdate and LateUpdate, and calls OnGUI once per GUI
            // event, which is usually more than once a frame.
            inFrame = true;
            frame++;
            Time.deltaTime = seconds;
            Time.time += seconds;

            foreach (MonoBehaviour mb in toStart.ToArray())
            {
                if (mb.destroyed) toStart.Remove(mb);
                else if (mb.enabled && mb.gameObject.activeInHierarchy)
                {
                    toStart.Remove(mb);
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Running(mb)) Call(mb, "Update");
            foreach (Invocation call in invocations.ToArray())
            {
                if (call.frame > frame || call.at > Time.time + 1e-4f) continue;
                invocations.Remove(call);
                if (!call.target.destroyed) Call(call.target, call.method);
            }
            foreach (Routine r in routines.ToArray())
                if (!r.endOfFrame && r.frame <= frame && r.resumeAt <= Time.time + 1e-4f && (r.waitFor == null || r.waitFor.ended())) Resume(r);
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (Running(mb)) Call(mb, "OnGUI");

            foreach (Routine r in routines.ToArray())
                if (r.endOfFrame && r.frame <= frame) Resume(r);
            routines.RemoveAll(r => r.done);
            foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
            toDestroy.Clear();
            Input.Clear();
            inFrame = false;
            if (levelToLoad != null)
            {
                string name = levelToLoad;
                levelToLoad = null;
                LoadLevel(name);
            }
        }

        /// <summary>Forgets every object, routine and input, and sets the clock back to 0.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            toStart.Clear();
            routines.Clear();
            invocations.Clear();
            toDestroy.Clear();
            Errors.Clear();
            Input.Clear();
            levelToLoad = null;
            Application.loadedLevelName = "";
            Time.time = 0;
            frame = 0;
        }

        static bool Running(MonoBehaviour mb) { return !mb.destroyed && mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !Root(mb.gameObject).asset; }

        static GameObject Root(GameObject go)
        {
            while (go.transform.parentTransform != null) go = go.transform.parentTransform.gameObject;
            return go;
        }

        static bool Live(GameObject go) { return !go.destroyed && !Root(go).asset; }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static Component Add(GameObject go, Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type) && go.transform.GetType() == type) return go.transform;
            foreach (RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!go.components.Exists(c => need.type.IsInstanceOfType(c))) Add(go, need.type);
            Component added = (Component)Activator.CreateInstance(type, true);
            go.Attach(added);
            FillSerializedFields(added);
            if (added is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                if (!building && Live(go) && go.activeInHierarchy) Wake(mb);
            }
            return added;
        }

        // As the inspector would: unset public strings are "", arrays and lists are empty.
        static void FillSerializedFields(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.IsInitOnly || f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && !t.GetGenericArguments()[0].IsGenericType)
                    f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
            toStart.Add(mb);
        }

        static void WakeTree(GameObject go)
        {
            if (!Live(go) || !go.activeInHierarchy) return;
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                if (!mb.awoken && !mb.destroyed) Wake(mb);
            foreach (Transform child in go.transform.children.ToArray()) WakeTree(child.gameObject);
        }

        internal static void ActiveChanged(GameObject go)
        {
            // Activating or deactivating sends no OnEnable or OnDisable message in this stub,
            // unlike Unity, which sends them to the enabled scripts whose object changes its
            // active state in the hierarchy.
            if (go.activeInHierarchy)
            {
                if (!building) WakeTree(go);
            }
            else
                foreach (Routine r in routines)
                    if (!r.owner.gameObject.activeInHierarchy) r.done = true;
        }

        internal static void Destroy(Object o)
        {
            if (!ReferenceEquals(o, null) && !toDestroy.Contains(o)) toDestroy.Add(o);
        }

        /// <summary>
        /// No OnDisable or OnDestroy message is sent to the scripts destroyed here, unlike Unity,
        /// which sends them to destroyed scripts.
        /// </summary>
        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            if (o is GameObject go)
            {
                if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (o is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
            foreach (Routine r in routines)
                if (r.owner.destroyed) r.done = true;
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static void KeepOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            if (go != null) Root(go).persistent = true;
        }

        // Copies the whole hierarchy, names the copy "<name>(Clone)" and wakes its scripts.
        internal static Object Clone(Object original)
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            if (!building) WakeTree(copy);
            return original is Component ? map[original] : copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name);
            copy.tag = source.tag;
            if (!source.activeSelf) copy.SetActive(false);
            map[source] = copy;
            if (source.transform is RectTransform) copy.Attach(new RectTransform());
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component added = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(added);
                if (added is MonoBehaviour mb) behaviours.Add(mb);
                map[c] = added;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        // Scripts keep their public fields; the built-in components keep all their state. References
        // into the copied hierarchy point at the copies.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.Public;
                if (t.Assembly == engine) flags |= BindingFlags.NonPublic;
                foreach (FieldInfo f in t.GetFields(flags))
                    if (!f.IsInitOnly) f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object mapped;
            if (value is Object o && map.TryGetValue(o, out mapped)) return mapped;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Report(owner.GetType().Name + ".StartCoroutine", new InvalidOperationException("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive"));
                return null;
            }
            Routine r = new Routine { owner = owner, body = body };
            Resume(r);
            if (!r.done) routines.Add(r);
            return new Coroutine { ended = () => r.done };
        }

        internal static void StopRoutines(MonoBehaviour owner)
        {
            foreach (Routine r in routines)
                if (r.owner == owner) r.done = true;
        }

        // Runs the routine to its next yield and works out when it goes on.
        static void Resume(Routine r)
        {
            if (r.done) return;
            if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { r.done = true; return; }
            try
            {
                if (!r.body.MoveNext()) { r.done = true; return; }
            }
            catch (Exception e)
            {
                Report(r.owner.GetType().Name + " coroutine", e);
                r.done = true;
                return;
            }
            object current = r.body.Current;
            r.endOfFrame = current is WaitForEndOfFrame;
            r.frame = r.endOfFrame && inFrame ? frame : frame + 1;
            r.resumeAt = current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
            r.waitFor = current as Coroutine;
        }

        internal static void Schedule(MonoBehaviour target, string method, float seconds)
        {
            invocations.Add(new Invocation { target = target, method = method, frame = frame + 1, at = Time.time + seconds });
        }

        // Message methods are found by name, private ones included, on the most-derived class
        // that declares one.
        static MethodInfo Find(Type type, string name, int argc)
        {
            MethodInfo found;
            if (methods.TryGetValue((type, name, argc), out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argc) { found = m; break; }
            methods[(type, name, argc)] = found;
            return found;
        }

        static bool Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), name, args.Length);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(mb, args);
                if (result is IEnumerator routine) StartRoutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Report(mb.GetType().Name + "." + name, e.InnerException);
            }
            return true;
        }

        static void Report(string where, Exception e)
        {
            string message = where + ": " + e.GetType().Name + ": " + e.Message;
            Errors.Add(message);
            Log.WriteLine(message);
            Log.WriteLine(e.StackTrace);
        }
    }
}
