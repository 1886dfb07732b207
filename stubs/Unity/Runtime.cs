/*
 * Stand-in for the rest of UnityEngine that the scripts call (not Unity itself): attributes,
 * Application, Screen, Input, PlayerPrefs (a file at HOKM_PREFS), JsonUtility, WWW (HTTP GET
 * through HOKM_WEB), Texture2D, Sprite, audio, Animator, Canvas and GUILayout (IMGUI whose
 * buttons and text fields the host presses and fills).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static NetworkReachability internetReachability
        {
            get { return Engine.InternetReachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        /// <summary>
        /// True when HOKM_MOBILE is set to anything but empty or "0", unlike Unity, where this
        /// reflects the platform the player runs on.
        /// </summary>
        public static bool isMobilePlatform { get { return Environment.GetEnvironmentVariable("HOKM_MOBILE") is string m && m != "" && m != "0"; } }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 here, unlike Unity, which reports the actual screen or window
        /// size.
        /// </summary>
        public static int width { get { return 1920; } }
        public static int height { get { return 1080; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class Input
    {
        /// <summary>The pointer; the host moves it for a drag.</summary>
        public static Vector3 mousePosition { get; set; }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonNode> values;

        static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("HOKM_PREFS");
                return string.IsNullOrEmpty(path) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".hokm-agbary", "prefs.json") : path;
            }
        }

        static Dictionary<string, JsonNode> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, JsonNode>();
                if (File.Exists(FilePath) && JsonNode.Parse(File.ReadAllText(FilePath)) is JsonObject saved)
                    foreach (KeyValuePair<string, JsonNode> pair in saved) values[pair.Key] = pair.Value?.DeepClone();
                return values;
            }
        }

        internal static void Reload() { values = null; }

        static void Set(string key, JsonNode value)
        {
            // Every Set writes the whole file at once, unlike Unity, which keeps changes in memory
            // until Save or quit.
            Values[key] = value;
            Save();
        }

        public static void Save()
        {
            string path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            JsonObject all = new JsonObject();
            foreach (KeyValuePair<string, JsonNode> pair in Values) all[pair.Key] = pair.Value?.DeepClone();
            File.WriteAllText(path, all.ToJsonString());
        }

        public static void SetInt(string key, int value) { Set(key, JsonValue.Create(value)); }
        public static void SetFloat(string key, float value) { Set(key, JsonValue.Create(value)); }
        public static void SetString(string key, string value) { Set(key, JsonValue.Create(value)); }
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out JsonNode v) && v is JsonValue j && j.TryGetValue(out int i) ? i : defaultValue; }
        public static float GetFloat(string key, float defaultValue = 0f) { return Values.TryGetValue(key, out JsonNode v) && v is JsonValue j && j.TryGetValue(out float f) ? f : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out JsonNode v) && v is JsonValue j && j.TryGetValue(out string s) ? s : defaultValue; }
    }

    public static class JsonUtility
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static string ToJson(object obj) { return Write(obj).ToJsonString(); }
        public static T FromJson<T>(string json) { return (T)Read(JsonNode.Parse(json), typeof(T)); }

        static IEnumerable<FieldInfo> Serialised(Type t) { return t.GetFields(Fields).Where(Serialisation.IsSerialised); }

        static JsonNode Write(object value)
        {
            switch (value)
            {
                case null: return null;
                case string s: return JsonValue.Create(s);
                case bool b: return JsonValue.Create(b);
                case Enum e: return JsonValue.Create(Convert.ToInt32(e));
                case IList list:
                    JsonArray array = new JsonArray();
                    foreach (object item in list) array.Add(Write(item));
                    return array;
            }
            if (value.GetType().IsPrimitive || value is decimal) return JsonValue.Create(Convert.ToDouble(value));
            JsonObject obj = new JsonObject();
            foreach (FieldInfo f in Serialised(value.GetType())) obj[f.Name] = Write(f.GetValue(value));
            return obj;
        }

        static object Read(JsonNode node, Type type)
        {
            if (type == typeof(string)) return node?.ToString();
            if (node == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsEnum) return Enum.ToObject(type, node.GetValue<long>());
            if (type == typeof(bool)) return node.GetValue<bool>();
            if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(node.GetValue<double>(), type);
            if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                List<object> items = (node as JsonArray ?? new JsonArray()).Select(n => Read(n, element)).ToList();
                if (type.IsArray)
                {
                    Array array = Array.CreateInstance(element, items.Count);
                    for (int i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                    return array;
                }
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in items) list.Add(item);
                return list;
            }
            object made = Activator.CreateInstance(type);
            if (node is JsonObject obj)
                foreach (FieldInfo f in Serialised(type))
                    if (obj.TryGetPropertyValue(f.Name, out JsonNode v)) f.SetValue(made, Read(v, f.FieldType));
            Serialisation.Defaults(made);
            return made;
        }
    }

    /// <summary>An HTTP GET. Every URL goes to HOKM_WEB with its path and query kept.</summary>
    public sealed class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
        public string url { get; }

        public WWW(string url)
        {
            this.url = url;
            string web = Environment.GetEnvironmentVariable("HOKM_WEB");
            Uri baseUri = new Uri(string.IsNullOrEmpty(web) ? "http://127.0.0.1:7381" : web);
            Uri target = new Uri(baseUri.GetLeftPart(UriPartial.Authority) + new Uri(url).PathAndQuery);
            client.GetAsync(target).ContinueWith(task =>
            {
                byte[] body = new byte[0];
                string failure = null;
                if (task.IsFaulted) failure = task.Exception.GetBaseException().Message;
                else
                {
                    body = task.Result.Content.ReadAsByteArrayAsync().Result;
                    if (!task.Result.IsSuccessStatusCode) failure = (int)task.Result.StatusCode + " " + task.Result.ReasonPhrase;
                }
                Engine.Post(() => { bytes = body; error = failure; isDone = true; });
            });
        }

        public void LoadImageIntoTexture(Texture2D texture) { texture.LoadImage(bytes); }
        /// <summary>
        /// Does nothing here, so a request still in flight completes anyway, unlike Unity, where
        /// Dispose aborts it.
        /// </summary>
        public void Dispose() { }
    }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        /// <summary>
        /// Only the size is read, and only from PNG data, with no pixels decoded. JPEG or other
        /// data gives false, unlike Unity, which decodes PNG and JPEG into the texture.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            // A PNG keeps its width and height big-endian at bytes 16 and 20.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        /// <summary>Blank art: a sprite is its name.</summary>
        public Sprite(string name) { this.name = name; }
        /// <summary>
        /// The rect and pivot are ignored, and the sprite takes the texture's name. Unity uses the
        /// rect and pivot to set the sprite's region and pivot.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(texture.name) { texture = texture }; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing plays here. isPlaying only follows these calls and stays true after the clip
        /// would have ended, unlike Unity, where it turns false when playback ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public sealed class GUILayoutOption { }

    /// <summary>IMGUI: labels are recorded for the host's show; the host presses buttons and fills text fields by label.</summary>
    public static class GUILayout
    {
        static readonly List<string> drawing = new List<string>();
        static string lastLabel;
        public static List<string> Drawn { get; private set; } = new List<string>();
        public static string PendingButton;
        public static readonly Dictionary<string, string> PendingText = new Dictionary<string, string>();

        internal static void BeginFrame() { drawing.Clear(); lastLabel = null; }
        internal static void EndFrame() { Drawn = drawing.ToList(); }
        internal static void Reset() { drawing.Clear(); Drawn = new List<string>(); PendingButton = null; PendingText.Clear(); }

        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void FlexibleSpace() { }
        public static void Space(float pixels) { }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            drawing.Add(text);
            lastLabel = text;
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            drawing.Add("[" + text + "]");
            if (PendingButton != text) return false;
            PendingButton = null;
            return true;
        }

        public static string TextField(string text, params GUILayoutOption[] options)
        {
            // The field is keyed by the most recent Label with spaces and a trailing colon
            // removed, so after Label("Name: ") the key is "Name". Text the host queued under that
            // key replaces the value once. Unity instead takes keyboard input.
            string key = (lastLabel ?? "").Trim().TrimEnd(':').Trim();
            if (PendingText.TryGetValue(key, out string typed))
            {
                PendingText.Remove(key);
                text = typed;
            }
            drawing.Add("<" + text + ">");
            return text;
        }
    }
}
