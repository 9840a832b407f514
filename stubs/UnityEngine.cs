// Plain stand-in for the Unity engine, the host of the scripts in src/ (the engine is not rebuilt).
// It holds only the engine members that those scripts call, and does their plain work in memory:
// objects and components, textures, audio state, file and web downloads, preferences, scenes.
// The host's own part, the player loop, is the class Player at the end of this file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;
        internal bool kept_on_load;

        // A destroyed object compares equal to null and tests false, as in the engine.
        public static bool operator ==(Object x, Object y)
        {
            bool x_gone = (object)x == null || x.destroyed;
            bool y_gone = (object)y == null || y.destroyed;
            return x_gone || y_gone ? x_gone && y_gone : ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o)
        {
            if ((object)o == null || o.destroyed) return;
            o.destroyed = true;
            if (o is GameObject go)
            {
                GameObject.all.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
        }

        public static void DontDestroyOnLoad(Object o) => o.kept_on_load = true;
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;

        // Sees active, live objects only.
        public static GameObject Find(string name) => all.FirstOrDefault(go => go.activeSelf && go.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Player.StartCoroutine(this, routine);
        public void StartCoroutine_Auto(IEnumerator routine) => Player.StartCoroutine(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material { get; set; } = new Material();
    }

    public class Material
    {
        public Texture mainTexture;
        public Color color = Color.white;
    }

    public class Texture : Object
    {
    }

    public enum TextureFormat { DXT1 }

    public class Texture2D : Texture
    {
        internal byte[] data = new byte[0];

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
        }

        public byte[] GetRawTextureData() => data;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class Microphone
    {
        static Stopwatch clock;
        static int samples, frequency;

        // The devices plugged in; a test may empty it to stand for a phone without a microphone.
        public static string[] devices { get; set; } = { "Microphone" };

        // With no device there is no recording: no clip, and the position stays 0.
        public static AudioClip Start(string deviceName, bool loop, int lengthSec, int frequency)
        {
            Microphone.frequency = frequency;
            samples = lengthSec * frequency;
            clock = devices.Length > 0 ? Stopwatch.StartNew() : null;
            return clock == null ? null : new AudioClip { name = "Microphone" };
        }

        // Samples recorded since Start, by the clock, wrapping round the looped clip.
        public static int GetPosition(string deviceName) =>
            clock == null ? 0 : (int)((long)(clock.Elapsed.TotalSeconds * frequency) % samples);

        public static void End(string deviceName) => clock = null;
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<byte[]> download;

        // file:// reads the file that the URL names, http:// downloads it; a bad URL is an error.
        public WWW(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                download = uri.IsFile ? Task.FromResult(File.ReadAllBytes(uri.LocalPath)) : client.GetByteArrayAsync(uri);
            }
            catch (Exception e)
            {
                download = Task.FromException<byte[]>(e);
            }
        }

        public bool isDone => download.IsCompleted;
        public string error => download.IsFaulted ? download.Exception.InnerException.Message : null;

        public Texture2D texture
        {
            get
            {
                Texture2D t = new Texture2D(4, 4, TextureFormat.DXT1, false);
                LoadImageIntoTexture(t);
                return t;
            }
        }

        public void LoadImageIntoTexture(Texture2D tex)
        {
            if (download.IsCompletedSuccessfully) tex.data = download.Result;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Resources
    {
        // The texture from the Resources folder shipped beside the scripts, null when missing.
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, path + ".*").FirstOrDefault() : null;
            if (file == null || systemTypeInstance != typeof(Texture2D)) return null;
            return new Texture2D(4, 4, TextureFormat.DXT1, false) { name = path, data = File.ReadAllBytes(file) };
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Time
    {
        static readonly Stopwatch since_start = Stopwatch.StartNew();

        public static float time { get; internal set; }
        // The real clock, which moves on within a frame too.
        public static float realtimeSinceStartup => (float)since_start.Elapsed.TotalSeconds;
    }

    public static class Input
    {
        internal static bool mouse_down;

        public static bool GetMouseButtonDown(int button) => button == 0 && mouse_down;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class QualitySettings
    {
        public static int antiAliasing { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// The engine's part: one call runs a frame of the given length. Time moves on, Start runs once
    /// and then Update each frame on the scripts of active objects (by name, as the engine calls
    /// them), and coroutines resume when their wait is over.
    /// </summary>
    public static class Player
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resume_at;
            public int frame;
            public WWW www;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static int frame;

        public static void Frame(float seconds, bool mouse_down = false)
        {
            Time.time += seconds;
            frame++;
            Input.mouse_down = mouse_down;
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started).ToList())
                if (Runs(script))
                {
                    script.started = true;
                    if (Call(script, "Start") is IEnumerator body) StartCoroutine(script, body);
                }
            foreach (MonoBehaviour script in Scripts().Where(s => s.started).ToList())
                if (Runs(script)) Call(script, "Update");
            foreach (Routine r in routines.ToList())
                if (Runs(r.owner) && frame > r.frame && Time.time >= r.resume_at && (r.www == null || r.www.isDone)) Step(r);
            routines.RemoveAll(r => r.owner == null);
            Input.mouse_down = false;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) =>
            Step(new Routine { owner = owner, body = body });

        static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.body.MoveNext()) return;
            r.frame = frame;
            r.resume_at = Time.time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0);
            r.www = r.body.Current as WWW;
            routines.Add(r);
        }

        static IEnumerable<MonoBehaviour> Scripts() => GameObject.all.SelectMany(go => go.components).OfType<MonoBehaviour>();

        static bool Runs(MonoBehaviour script) => script != null && script.gameObject.activeSelf;

        static object Call(MonoBehaviour script, string method) =>
            script.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);

        internal static void Unload()
        {
            foreach (GameObject go in GameObject.all.Where(go => !go.kept_on_load).ToList()) Object.Destroy(go);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        // Unloads every object not given to DontDestroyOnLoad, then records the scene.
        public static void LoadScene(string sceneName)
        {
            Player.Unload();
            active.name = sceneName;
        }

        public static Scene GetActiveScene() => active;
    }
}

namespace UnityEngine.EventSystems
{
    // Six scripts have `using UnityEngine.EventSystems;`; this type makes the namespace exist.
    public class EventSystem : MonoBehaviour
    {
    }
}
