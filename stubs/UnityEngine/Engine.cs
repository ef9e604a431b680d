// Stand-in for the Unity engine's player loop and scene loading, with Time, the yield
// instructions, Application, Debug, Handheld, Screen, PlayerPrefs, Resources, Input, KeyCode,
// SystemLanguage and the script attributes. Engine is the stand-in's own class: the host (the
// example or a test) gives it the scenes, runs frames and types the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static bool Quit;
        public static SystemLanguage Language = SystemLanguage.English;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static readonly List<Tuple<string, Action>> scenes = new List<Tuple<string, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool building;
        static int pendingLoad = -1;
        static AsyncOperation pendingOperation;
        static int frame;
        static float fixedTime;
        internal static int loadedLevel = -1;

        public static void AddScene(string name, Action build) { scenes.Add(Tuple.Create(name, build)); }

        /// <summary>
        /// A prefab stays out of the scene: it gets no messages and no search finds it.
        /// </summary>
        public static GameObject Prefab(string name, params Type[] components)
        {
            bool wasBuilding = building;
            building = true;
            GameObject go = new GameObject(name, components);
            go.prefab = true;
            building = wasBuilding;
            return go;
        }

        internal static bool Live(GameObject go) { return !building && !go.destroyed && !go.IsPrefab; }
        internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed && !g.IsPrefab).ToList(); }

        /// <summary>
        /// Unloads everything, the kept objects too, and starts time, input, Random and the
        /// preferences afresh.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            objects.Clear();
            destroyQueue.Clear();
            pendingLoad = -1;
            pendingOperation = null;
            loadedLevel = -1;
            frame = 0;
            fixedTime = 0;
            Time.time = Time.unscaledTime = 0;
            Time.timeScale = 1;
            Input.Clear();
            // Random restarts from seed 0, so every run after Reset draws the same numbers, unlike
            // Unity, which picks a random seed when the application starts.
            Random.InitState(0);
            PlayerPrefs.Load(null);
            Social.Active = null;
            Quit = false;
            Language = SystemLanguage.English;
        }

        public static string PrefsFile { get { return PlayerPrefs.file; } set { PlayerPrefs.Load(value); } }
        public static SortedDictionary<string, object> Prefs { get { return PlayerPrefs.values; } }

        public static void Touch(float x, float y) { Input.Touch(x, y); }
        public static void Release() { Input.Release(); }
        public static void PressKey(KeyCode key) { Input.keys.Add(key); }
        public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0, 0); }

        /// <summary>
        /// Input handed on at once: as in the engine, every waiting Start runs before it.
        /// </summary>
        public static void Focus(bool focus)
        {
            RunStarts();
            foreach (MonoBehaviour behaviour in Running(false)) Send(behaviour, "OnApplicationFocus", focus);
        }

        /// <summary>
        /// A pointer click that the event system hands on to the active object of that name; false
        /// when there is none.
        /// </summary>
        public static bool Click(string name)
        {
            RunStarts();
            GameObject target = GameObject.Find(name);
            if (target == null) return false;
            ExecuteEvents.Execute(target, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
            return true;
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Quit; i--) Frame();
        }

        /// <summary>
        /// One frame: Start, the fixed step with physics, Update, Invoke timers, coroutines, the
        /// ends of animation clips, visibility, destroys and then a pending scene load.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Input.BeginFrame();
            Time.unscaledTime += FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            RunStarts();
            fixedTime += Time.deltaTime;
            while (fixedTime >= FrameTime - 0.0001f)
            {
                fixedTime -= FrameTime;
                Time.deltaTime = FrameTime;
                Broadcast("FixedUpdate");
                Physics2D.Step();
                RunStarts();
            }
            Time.deltaTime = FrameTime * Time.timeScale;
            Broadcast("Update");
            RunInvokes();
            foreach (MonoBehaviour behaviour in Running(false))
                foreach (Coroutine coroutine in behaviour.coroutines.ToList())
                    if (Ready(coroutine)) Step(behaviour, coroutine);
            foreach (Animator animator in Object.FindObjectsOfType<Animator>()) animator.EndClip();
            Broadcast("LateUpdate");
            Renderer.CheckVisibility();
            foreach (Object obj in destroyQueue.ToList()) DestroyNow(obj);
            destroyQueue.Clear();
            Input.EndFrame();
            if (pendingLoad >= 0) LoadNow();
        }

        static void RunStarts()
        {
            List<MonoBehaviour> waiting;
            while ((waiting = Running(false).Where(b => !b.started).ToList()).Count > 0)
                foreach (MonoBehaviour behaviour in waiting)
                {
                    if (!behaviour.isOn || behaviour.started) continue;
                    behaviour.started = true;
                    IEnumerator routine = Send(behaviour, "Start") as IEnumerator;
                    if (routine != null) behaviour.StartCoroutine(routine);
                }
        }

        static List<MonoBehaviour> Running(bool started)
        {
            return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.isOn && (b.started || !started)).ToList();
        }

        internal static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in Running(true))
                if (behaviour.isOn) Send(behaviour, message, args);
        }

        /// <summary>
        /// Timers run on scaled time, so at time scale 0 they stop; they outlive deactivation,
        /// as in the engine.
        /// </summary>
        static void RunInvokes()
        {
            foreach (MonoBehaviour behaviour in LiveObjects().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                foreach (Invocation invocation in behaviour.invocations.ToList())
                {
                    if (Time.timeScale == 0 || Time.time + 0.0001f < invocation.time || !behaviour.invocations.Contains(invocation)) continue;
                    if (invocation.rate > 0) invocation.time += invocation.rate;
                    else behaviour.invocations.Remove(invocation);
                    Send(behaviour, invocation.method);
                }
        }

        static bool Ready(Coroutine coroutine)
        {
            if (coroutine.done) return false;
            if (coroutine.waitFor is WaitForSeconds) return Time.time + 0.0001f >= coroutine.resumeTime;
            if (coroutine.waitFor is Coroutine) return ((Coroutine)coroutine.waitFor).done;
            if (coroutine.waitFor is AsyncOperation) return ((AsyncOperation)coroutine.waitFor).isDone;
            return frame >= coroutine.resumeFrame;
        }

        internal static void Step(MonoBehaviour owner, Coroutine coroutine)
        {
            while (!coroutine.done)
            {
                IEnumerator routine = coroutine.stack.Peek();
                bool more;
                try { more = routine.MoveNext(); }
                catch (Exception e) { LogException(e); more = false; coroutine.stack.Clear(); }
                if (coroutine.done) return;
                if (!more)
                {
                    if (coroutine.stack.Count > 0) coroutine.stack.Pop();
                    if (coroutine.stack.Count == 0) { coroutine.done = true; owner.coroutines.Remove(coroutine); }
                    continue;
                }
                object current = routine.Current;
                if (current is IEnumerator) { coroutine.stack.Push((IEnumerator)current); continue; }
                coroutine.waitFor = current;
                coroutine.resumeFrame = frame + 1;
                if (current is WaitForSeconds) coroutine.resumeTime = Time.time + ((WaitForSeconds)current).seconds;
                return;
            }
        }

        internal static MethodInfo FindMethod(Type type, string name, int arguments)
        {
            string key = type.FullName + "." + name + "/" + arguments;
            MethodInfo method;
            if (methods.TryGetValue(key, out method)) return method;
            for (Type t = type; t != null && method == null; t = t.BaseType)
                method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == arguments);
            methods[key] = method;
            return method;
        }

        /// <summary>
        /// Calls a message by name when the behaviour has it; an exception is logged and the frame
        /// goes on, as in the engine.
        /// </summary>
        internal static object Send(Behaviour target, string message, params object[] args)
        {
            MethodInfo method = FindMethod(target.GetType(), message, args.Length);
            if (method == null) return null;
            try { return method.Invoke(target, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); return null; }
        }

        static void LogException(Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }

        internal static void SendToObject(GameObject go, string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
                if (behaviour.isOn) Send(behaviour, message, args);
        }

        /// <summary>
        /// Awake (once) and OnEnable for a component whose object became active.
        /// </summary>
        internal static void Wake(Component component)
        {
            MonoBehaviour mono = component as MonoBehaviour;
            if (mono != null && !mono.awoken) { mono.awoken = true; Send(mono, "Awake"); }
            Behaviour behaviour = component as Behaviour;
            if (behaviour != null && behaviour.enabled && !behaviour.isOn && component.gameObject.activeInHierarchy)
            {
                behaviour.isOn = true;
                Send(behaviour, "OnEnable");
            }
        }

        internal static void Activate(GameObject go)
        {
            foreach (Component component in go.components.ToList())
            {
                if (!go.activeInHierarchy) return;
                Wake(component);
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeInHierarchy) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component component in go.components.ToList())
            {
                // A body leaves the simulation while its object is inactive and comes back at rest.
                if (component is Rigidbody2D) ((Rigidbody2D)component).velocity = Vector2.zero;
                Behaviour behaviour = component as Behaviour;
                if (behaviour == null) continue;
                if (behaviour is Renderer) ((Renderer)behaviour).visible = false;
                if (behaviour.isOn) { behaviour.isOn = false; Send(behaviour, "OnDisable"); }
                if (behaviour is MonoBehaviour) ((MonoBehaviour)behaviour).StopAllCoroutines();
            }
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.active) Deactivate(child.gameObject);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            Component component = obj as Component;
            if (component != null)
            {
                Behaviour behaviour = component as Behaviour;
                if (behaviour != null && behaviour.isOn) { behaviour.isOn = false; Send(behaviour, "OnDisable"); }
                component.gameObject.components.Remove(component);
                component.destroyed = true;
                return;
            }
            GameObject go = (GameObject)obj;
            if (!go.IsPrefab && !building && go.activeInHierarchy) Deactivate(go);
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            MarkDestroyed(go);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component component in go.components)
            {
                component.destroyed = true;
                MonoBehaviour mono = component as MonoBehaviour;
                if (mono != null) { mono.StopAllCoroutines(); mono.CancelInvoke(); }
            }
            objects.Remove(go);
            foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static AsyncOperation Load(int index, string name)
        {
            if (index < 0) index = scenes.FindIndex(s => s.Item1 == name);
            if (index < 0 || index >= scenes.Count)
            {
                Debug.LogError("Scene '" + (name ?? index.ToString()) + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            pendingLoad = index;
            return pendingOperation = new AsyncOperation();
        }

        /// <summary>
        /// Destroys every object that is not kept, then builds the new scene with messages held, and
        /// wakes its objects once all their fields are set.
        /// </summary>
        static void LoadNow()
        {
            int index = pendingLoad;
            pendingLoad = -1;
            foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(go);
            loadedLevel = index;
            int first = objects.Count;
            building = true;
            try { scenes[index].Item2(); }
            finally { building = false; }
            foreach (GameObject go in objects.Skip(first).Where(g => g.transform.parent == null && !g.prefab).ToList())
                if (go.activeInHierarchy && !go.destroyed) Activate(go);
            if (pendingOperation != null) pendingOperation.isDone = true;
            pendingOperation = null;
        }

        /// <summary>
        /// Clones an object with its children and components; references inside the clone point to
        /// the clone's own parts. Scripts get their serialized fields copied, the engine's parts a
        /// copy of their state.
        /// </summary>
        internal static T Clone<T>(T original, Tuple<Vector3, Quaternion> place) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy = CloneTree(source, map);
            building = wasBuilding;
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = place == null ? source.transform.position : place.Item1;
            copy.transform.localRotation = place == null ? source.transform.rotation : place.Item2;
            if (Live(copy) && copy.activeInHierarchy) Activate(copy);
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.active = source.active;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components.Skip(1))
            {
                Component clone = (Component)Activator.CreateInstance(component.GetType(), true);
                clone.gameObject = copy;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
            if (from is Behaviour) ((Behaviour)to).enabled = ((Behaviour)from).enabled;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false);
                    if (field.IsInitOnly || (engineType ? field.Name == "visible" || field.Name == "parentTransform" : !serialized)) continue;
                    object value = CopyValue(field.GetValue(from), map, engineType);
                    if (value != Skip) field.SetValue(to, value);
                }
        }

        static readonly object Skip = new object();

        static object CopyValue(object value, Dictionary<Object, Object> map, bool keepOthers)
        {
            if (value == null || value is string || value.GetType().IsValueType) return value;
            Object obj = value as Object;
            if (obj != null) { Object mapped; return map.TryGetValue(obj, out mapped) ? mapped : obj; }
            if (value is Array)
            {
                Array array = (Array)((Array)value).Clone();
                for (int i = 0; i < array.Length; i++) array.SetValue(CopyValue(array.GetValue(i), map, true), i);
                return array;
            }
            if (value is IList && value.GetType().IsGenericType)
            {
                IList list = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value) list.Add(CopyValue(item, map, true));
                return list;
            }
            if (value.GetType().IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate))
            {
                object copy = Activator.CreateInstance(value.GetType(), true);
                foreach (FieldInfo field in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    field.SetValue(copy, CopyValue(field.GetValue(value), map, true));
                return copy;
            }
            return keepOthers ? value : Skip;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// deltaTime is always FrameTime times timeScale, so 0.02 s at scale 1, unlike Unity, where
        /// it follows the real length of each frame.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        /// <summary>
        /// Fixed at FrameTime with no setter, unlike Unity, where fixedDeltaTime can be assigned.
        /// </summary>
        public static float fixedDeltaTime { get { return Engine.FrameTime; } }
        public static float timeScale = 1;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.loadedLevel; } }
        /// <summary>
        /// Gives the host-set Engine.Language, which is English after Reset, instead of the device
        /// language that Unity reports.
        /// </summary>
        public static SystemLanguage systemLanguage { get { return Engine.Language; } }
        public static void LoadLevel(int index) { Engine.Load(index, null); }
        public static void LoadLevel(string name) { Engine.Load(-1, name); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.Load(-1, name); }
        /// <summary>
        /// Only logs the address; unlike Unity, nothing is opened.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            // Only logs and sets Engine.Quit, which ends Wait early; the program keeps running,
            // unlike the Unity player, which exits.
            Engine.Quit = true;
        }
    }

    public static class Debug
    {
        /// <summary>
        /// All three levels go to standard output, warnings and errors with a prefix, not to
        /// Unity's console and log file.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Handheld
    {
        /// <summary>
        /// Only logs the call; unlike Unity on a phone, nothing vibrates.
        /// </summary>
        public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
    }

    public static class Screen
    {
        /// <summary>
        /// Always 1280 by 720, unlike Unity, which reports the real display or window size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    /// <summary>
    /// Kept in memory, and in a file when the host names one.
    /// </summary>
    public static class PlayerPrefs
    {
        internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();
        internal static string file;

        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !System.IO.File.Exists(path)) return;
            foreach (string line in System.IO.File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length < 3) continue;
                values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[1] == "float"
                    ? float.Parse(parts[2], System.Globalization.CultureInfo.InvariantCulture) : (object)parts[2];
            }
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            if (file == null) return;
            // Each Set rewrites the whole file at once, one tab-separated key, type and value per
            // line, whereas Unity writes preferences to disk only on Save or when the application
            // quits.
            System.IO.File.WriteAllLines(file, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : v.Value is float ? "float" : "string")
                + "\t" + Convert.ToString(v.Value, System.Globalization.CultureInfo.InvariantCulture)));
        }

        static T Get<T>(string key, T defaultValue)
        {
            object value;
            return values.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
    }

    /// <summary>
    /// Loads from the game's Resources folder beside the program; the path leaves out the
    /// extension, as in the engine.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// A found file always comes back as a TextAsset holding its text, whatever its kind,
        /// unlike Unity, which returns sprites, audio and other assets as their own types; a
        /// missing folder or file gives null, as in Unity.
        /// </summary>
        public static Object Load(string path)
        {
            string folder = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources");
            string directory = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(folder, path));
            if (!System.IO.Directory.Exists(directory)) return null;
            string found = System.IO.Directory.GetFiles(directory)
                .FirstOrDefault(f => System.IO.Path.GetFileNameWithoutExtension(f) == System.IO.Path.GetFileName(path));
            return found == null ? null : new TextAsset(System.IO.File.ReadAllText(found)) { name = System.IO.Path.GetFileName(path) };
        }
    }

    public static class Input
    {
        static bool held, down, up, queuedDown, queuedUp;
        static Vector3 queuedPosition;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }
        /// <summary>
        /// Holds the last Tilt value, on x only, until Tilt or Reset changes it, unlike Unity,
        /// which reads the device's sensor.
        /// </summary>
        public static Vector3 acceleration { get; internal set; }
        /// <summary>
        /// Only button 0 is tracked; any other button always reads false, unlike Unity.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        internal static void Touch(float x, float y)
        {
            if (!held && !queuedDown) queuedDown = true;
            queuedPosition = new Vector3(x, y, 0);
        }

        internal static void Release() { queuedUp = true; }

        /// <summary>
        /// Down, Up and key presses hold for the one frame that follows them.
        /// </summary>
        internal static void BeginFrame()
        {
            mousePosition = queuedPosition;
            down = queuedDown;
            up = queuedUp;
            if (down) held = true;
            if (up) held = false;
            queuedDown = queuedUp = false;
            keysDown.UnionWith(keys);
            keys.Clear();
        }

        internal static void EndFrame()
        {
            down = up = false;
            keysDown.Clear();
        }

        internal static void Clear()
        {
            held = queuedDown = queuedUp = false;
            EndFrame();
            keys.Clear();
            acceleration = Vector3.zero;
        }
    }

    /// <summary>
    /// Only Escape exists, unlike Unity's full set of key codes.
    /// </summary>
    public enum KeyCode { Escape }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute { }

    /// <summary>
    /// The type is ignored, so adding a script adds none of the components it requires, unlike
    /// Unity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
