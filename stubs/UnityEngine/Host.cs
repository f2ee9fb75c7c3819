// Stand-in for the Unity engine, not Unity itself: the host's side of it. The player loop, scene
// loading through builders that the host registers, prefabs, Instantiate, Destroy, Invoke,
// coroutines and the messages that Unity sends to scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Host
    {
        internal class timer { public MonoBehaviour owner; public string method; public float due; }
        class routine { public MonoBehaviour owner; public IEnumerator steps; public int frame; }

        public static float frame_time = 1 / 60f;
        public static string scene_name;
        public static bool quit;
        public static readonly List<string> lines = new List<string>();

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<string> scene_names = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<timer> invokes = new List<timer>();
        static readonly List<routine> routines = new List<routine>();
        static readonly List<KeyValuePair<GameObject, float>> doomed = new List<KeyValuePair<GameObject, float>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static int holding, frames;
        static bool cloning;
        internal static string next_scene;

        // Everything the example prints goes through here, so that tests can read it too.
        public static void say(string line)
        {
            lines.Add(line);
            Console.WriteLine(line);
        }

        public static void add_scene(string name, Action build)
        {
            builders[name] = build;
            if (!scene_names.Contains(name)) scene_names.Add(name);
        }

        // Clears the world between tests: objects, timers, time and the scene.
        public static void reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); lines.Clear();
            Time.time = 0; Time.timeScale = 1; quit = false; next_scene = null; scene_name = null;
            GUI.click = null;
        }

        internal static void register(GameObject g)
        {
            if (cloning) { g.in_scene = false; return; }
            objects.Add(g);
        }

        internal static IEnumerable<GameObject> scene_objects() { return objects.ToArray().Where(g => !g.destroyed); }

        // Takes an object and its children out of the scene: the loop, Find* and Camera.main no
        // longer see it, and Instantiate copies it.
        public static GameObject make_prefab(GameObject g)
        {
            objects.Remove(g);
            g.in_scene = false;
            foreach (Transform c in g.transform.children) make_prefab(c.gameObject);
            return g;
        }

        public static void load_scene(string name)
        {
            if (!builders.ContainsKey(name)) { Debug.LogError("Scene '" + name + "' couldn't be loaded"); return; }
            foreach (GameObject g in objects.ToArray())
                if (!kept(g)) { g.destroyed = true; objects.Remove(g); }
            invokes.RemoveAll(t => t.owner.gameObject.destroyed);
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
            bool first_scene = scene_name == null;
            scene_name = name;
            say("scene: " + name);
            int first = objects.Count;
            holding++;
            try { builders[name](); } finally { holding--; }
            List<GameObject> built = objects.Skip(first).ToList();
            foreach (GameObject g in built) { if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) wake(c); }
            // Like Unity, the first scene of a run gets no OnLevelWasLoaded.
            foreach (GameObject g in first_scene ? new GameObject[0] : objects.ToArray())
                if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) call(c, "OnLevelWasLoaded", scene_names.IndexOf(name));
        }

        static bool kept(GameObject g) { return g.kept || (g.transform.parent != null && kept(g.transform.parent.gameObject)); }

        internal static void wake(Component c)
        {
            if (holding > 0 || !(c is MonoBehaviour m) || m.woke) return;
            m.woke = true;
            call(m, "Awake");
            if (m.enabled && m.gameObject.activeInHierarchy) call(m, "OnEnable");
        }

        internal static void activate(GameObject g)
        {
            if (!g.in_scene || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
            {
                if (c is MonoBehaviour m && m.woke) { if (m.enabled) call(m, "OnEnable"); }
                else wake(c);
            }
            foreach (Transform t in g.transform.children.ToArray()) activate(t.gameObject);
        }

        internal static GameObject clone(GameObject original)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            holding++;
            cloning = true;
            GameObject root;
            try { root = copy_tree(original, null, map); } finally { holding--; cloning = false; }
            root.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                if (pair.Key is Component from && !(from is Transform))
                    copy_fields(from, (Component)pair.Value, map);
            foreach (GameObject g in map.Values.OfType<GameObject>()) { g.in_scene = true; objects.Add(g); }
            return root;
        }

        static GameObject copy_tree(GameObject from, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject to = new GameObject(from.name) { tag = from.tag, active_self = from.active_self };
            map[from] = to;
            map[from.transform] = to.transform;
            if (parent != null) { to.transform.parent_value = parent; parent.children.Add(to.transform); }
            to.transform.local_position = from.transform.local_position;
            to.transform.local_rotation = from.transform.local_rotation;
            foreach (Component c in from.components.Skip(1))
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType());
                copy.game_object = to;
                to.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in from.transform.children) copy_tree(child.gameObject, to.transform, map);
            return to;
        }

        // Copies what Unity serializes: the engine's own state and the scripts' public fields;
        // references into the copied hierarchy point at the copy's own parts.
        static void copy_fields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || f.IsInitOnly) continue;
                    if (!f.IsPublic && t.Assembly != typeof(Object).Assembly && f.GetCustomAttribute<SerializeField>() == null) continue;
                    object v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
                    else if (v is Object[] array && array.Any(e => e is object && map.ContainsKey(e)))
                    {
                        Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                        for (int i = 0; i < array.Length; i++) copy.SetValue(array[i] is object && map.TryGetValue(array[i], out Object m) ? m : array[i], i);
                        v = copy;
                    }
                    // A List, a serializable class, or an array with no references into the copied
                    // hierarchy ends up as the same object in the clone, so the original and the
                    // clone share it; Unity gives the clone its own copy.
                    f.SetValue(to, v);
                }
        }

        internal static void destroy(Object obj, float t)
        {
            GameObject g = obj as GameObject ?? (obj as Component)?.gameObject;
            if (g != null) doomed.Add(new KeyValuePair<GameObject, float>(g, Time.time + t));
        }

        /// <summary>
        /// Removal sends no OnDisable or OnDestroy, which Unity would send to the scripts before
        /// the object goes.
        /// </summary>
        static void remove(GameObject g)
        {
            foreach (Transform c in g.transform.children.ToArray()) remove(c.gameObject);
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            objects.Remove(g);
            if (g.transform.parent_value != null) g.transform.parent_value.children.Remove(g.transform);
        }

        // Calls a script's method by name, as Unity does for its messages: private ones too, and on
        // disabled scripts. A failing script logs its exception and the game goes on.
        internal static bool call(Component c, string name, object value = null)
        {
            if (!(c is MonoBehaviour) || c.destroyed) return false;
            Type type = c.GetType();
            string key = type.FullName + "." + name;
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { convert(value, ps[0].ParameterType) };
            try
            {
                object result = m.Invoke(c, args);
                // Any message whose method returns IEnumerator starts a coroutine here, Awake and
                // Update included, while Unity refuses Awake and Update as coroutines.
                if (result is IEnumerator steps) start_routine((MonoBehaviour)c, steps);
            }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                Debug.LogError(inner.GetType().Name + ": " + inner.Message + " (" + type.Name + "." + name + ")");
            }
            catch (ArgumentException e) { Debug.LogError(e.Message + " (" + type.Name + "." + name + ")"); }
            return true;
        }

        static object convert(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            if (value is IConvertible && (type.IsPrimitive || type == typeof(string)))
                return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
            return value;
        }

        internal static void start_routine(MonoBehaviour owner, IEnumerator steps)
        {
            routine r = new routine { owner = owner, steps = steps, frame = frames };
            if (step(r)) routines.Add(r);
        }

        static bool step(routine r)
        {
            try { return r.steps.MoveNext(); }
            catch (Exception e) { Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + r.owner.GetType().Name + " coroutine)"); return false; }
        }

        static IEnumerable<MonoBehaviour> live_scripts()
        {
            return scene_objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray()
                .Where(m => !m.destroyed && m.enabled && m.gameObject.activeInHierarchy);
        }

        // One frame of Unity's player loop.
        public static void frame()
        {
            // The clock moves by the fixed frame_time scaled by timeScale, so runs repeat exactly;
            // Unity measures deltaTime from real time.
            Time.deltaTime = frame_time * Time.timeScale;
            Time.time += Time.deltaTime;
            frames++;
            foreach (MonoBehaviour m in live_scripts())
                if (!m.started) { m.started = true; call(m, "Start"); }
            foreach (MonoBehaviour m in live_scripts())
                if (m.started) call(m, "Update");
            foreach (routine r in routines.Where(r => r.frame < frames).ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                // Whatever else a coroutine yields, null or a wait object alike, it resumes on the
                // next frame, where Unity would honour a WaitForSeconds.
                if (r.steps.Current is WWW www) www.wait();
                if (!step(r)) routines.Remove(r);
            }
            foreach (timer t in invokes.Where(t => t.due <= Time.time).ToArray())
            {
                invokes.Remove(t);
                if (!t.owner.destroyed) call(t.owner, t.method);
            }
            GUI.drawn.Clear();
            // OnGUI runs once per frame here; Unity calls it several times a frame, once per GUI
            // event.
            foreach (MonoBehaviour m in live_scripts()) call(m, "OnGUI");
            GUI.click = null;
            foreach (KeyValuePair<GameObject, float> d in doomed.Where(d => d.Value <= Time.time).ToArray())
            {
                doomed.Remove(d);
                remove(d.Key);
            }
            invokes.RemoveAll(t => t.owner.destroyed);
            if (next_scene != null) { string name = next_scene; next_scene = null; load_scene(name); }
        }

        // Runs frames for that many seconds of the host's clock.
        public static void run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / frame_time) && !quit; i++) frame();
        }

        // The screen as text: active objects by name, with tag, position, animator state and UI
        // text, then what OnGUI drew.
        public static string look()
        {
            StringBuilder s = new StringBuilder("scene " + scene_name + ", time " + Time.time.ToString("0.00") + ", time scale " + Time.timeScale + "\n");
            foreach (GameObject g in scene_objects().Where(g => g.transform.parent == null)) describe(g, 1, s);
            foreach (string d in GUI.drawn) s.Append("  gui: " + d + "\n");
            return s.ToString();
        }

        static void describe(GameObject g, int depth, StringBuilder s)
        {
            if (!g.activeInHierarchy) return;
            s.Append(new string(' ', depth * 2) + g.name);
            if (g.tag != "Untagged") s.Append(" [" + g.tag + "]");
            if (g.transform.position != Vector3.zero) s.Append(" " + g.transform.position);
            if (g.transform.rotation.w < 0.99999f) s.Append(" facing " + g.transform.forward);
            Material material = g.GetComponent<Renderer>()?.material;
            if (material != null) s.Append(" material " + material.name + string.Concat(material.colors.Select(c => " " + c.Key + " alpha " + c.Value.a.ToString("0.00"))));
            Animator a = g.GetComponent<Animator>();
            if (a != null && a.state != "") s.Append(" playing " + a.state);
            UI.Text text = g.GetComponent<UI.Text>();
            if (text != null) s.Append(" \"" + text.text + "\"");
            s.Append("\n");
            foreach (Transform c in g.transform.children) describe(c.gameObject, depth + 1, s);
        }
    }
}
