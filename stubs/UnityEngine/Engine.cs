// Stand-in for the Unity engine, not Unity itself: time, logging, preferences, the application,
// the screen, scenes, GUI, UI text, WWW and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) { Host.say("log: " + message); }
        public static void LogError(object message) { Host.say("error: " + message); }
    }

    // Kept in one file, written on every change; tests point path at a file of their own.
    public static class PlayerPrefs
    {
        public static string path = "playerprefs.txt";
        static string loaded_from;
        static Dictionary<string, object> values = new Dictionary<string, object>();

        static Dictionary<string, object> prefs()
        {
            if (loaded_from == path) return values;
            loaded_from = path;
            values = new Dictionary<string, object>();
            if (File.Exists(path))
                foreach (string[] p in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                    values[p[0]] = p[1] == "int" ? int.Parse(p[2]) : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
            return values;
        }

        static void set(string key, object value)
        {
            prefs()[key] = value;
            File.WriteAllLines(path, values.Select(v => v.Key + "\t" + (v.Value is int ? "int" : v.Value is float ? "float" : "string") + "\t" + Convert.ToString(v.Value, CultureInfo.InvariantCulture)));
        }

        public static bool HasKey(string key) { return prefs().ContainsKey(key); }
        public static void SetInt(string key, int value) { set(key, value); }
        public static void SetFloat(string key, float value) { set(key, value); }
        public static void SetString(string key, string value) { set(key, value); }
        public static int GetInt(string key, int defaultValue = 0) { return prefs().TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0) { return prefs().TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return prefs().TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void DeleteAll() { prefs().Clear(); File.Delete(path); }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        /// <summary>
        /// OpenURL only prints the address here, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) { Host.say("url: " + url); }
        public static void Quit() { Host.say("quit"); Host.quit = true; }
    }

    public enum ScreenOrientation { LandscapeLeft }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Screen
    {
        /// <summary>
        /// The screen is a fixed 1280 by 720 unless code changes it, and sleepTimeout and
        /// orientation change nothing, unlike Unity, where they come from and act on the device.
        /// </summary>
        public static int width = 1280, height = 720;
        public static int sleepTimeout;
        public static ScreenOrientation orientation;
    }

    // OnGUI draws into a list that look prints; a click waits for the next OnGUI pass.
    public static class GUI
    {
        internal static readonly List<string> drawn = new List<string>();
        public static Vector3? click;

        public static void DrawTexture(Rect position, Texture image) { drawn.Add("texture " + image.name + " at " + position); }

        /// <summary>
        /// Button reports a click from the stored point alone, with no mouse event, unlike Unity,
        /// which returns true when the mouse is released over it.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            drawn.Add("button \"" + text + "\" at " + position);
            return click is Vector3 c && c.x >= position.x && c.x < position.x + position.width && c.y >= position.y && c.y < position.y + position.height;
        }
    }

    // A real HTTP GET, started at once; a coroutine that yields it resumes when it is done.
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task task;
        public string error { get; private set; }
        public string text { get; private set; } = "";
        public bool isDone { get { return task.IsCompleted; } }

        public WWW(string url) { task = get(url); }

        async Task get(string url)
        {
            try
            {
                HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false);
                text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e) { error = e.InnerException?.Message ?? e.Message; }
        }

        internal void wait() { task.Wait(); }
    }

    /// <summary>
    /// The inspector attributes ignore their arguments, and RequireComponent adds nothing here,
    /// unlike Unity, which adds the required component when the declaring one is added.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Like Unity, the scene changes at the end of the frame.
        public static void LoadScene(string sceneName) { Host.next_scene = sceneName; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
