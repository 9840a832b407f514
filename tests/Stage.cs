using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Sets up a script's objects as its scene holds them and runs them through the stand-in's player loop.
/// </summary>
static class Stage
{
    /// <summary>
    /// A fresh scene named "test" (the previous test's objects unload) holding the script on its own
    /// object, each of its GameObject fields set to a new object of that name (active only when
    /// named in active) and each AudioSource field to a new source.
    /// </summary>
    public static MonoBehaviour Script(Type type, params string[] active)
    {
        SceneManager.LoadScene("test");
        GameObject host = Make(type.Name);
        MonoBehaviour script = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(host, null);
        foreach (var field in type.GetFields().Where(f => f.FieldType == typeof(GameObject)))
            field.SetValue(script, Make(field.Name, active.Contains(field.Name)));
        foreach (var field in type.GetFields().Where(f => f.FieldType == typeof(AudioSource)))
            field.SetValue(script, Make(field.Name).AddComponent<AudioSource>());
        return script;
    }

    public static T Script<T>(params string[] active) where T : MonoBehaviour => (T)Script(typeof(T), active);

    public static GameObject Make(string name, bool active = true)
    {
        GameObject made = new GameObject(name);
        made.SetActive(active);
        made.AddComponent<Renderer>();
        return made;
    }

    /// <summary>Runs frames of a tenth of a second for the given time.</summary>
    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 10); i++) Player.Frame(0.1f);
    }

    /// <summary>Runs frames, giving a download time, until done holds or five seconds have passed.</summary>
    public static void RunUntil(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++)
        {
            Player.Frame(0.1f);
            System.Threading.Thread.Sleep(10);
        }
    }

    public static GameObject Field(object script, string name) => (GameObject)script.GetType().GetField(name).GetValue(script);
    public static void Call(object target, string method) => target.GetType().GetMethod(method).Invoke(target, null);
    public static string Loaded => SceneManager.GetActiveScene().name;
    public static bool Drawn(string name) => GameObject.Find(name).GetComponent<Renderer>().enabled;
    public static void Shown(params GameObject[] objects) => Assert.All(objects, o => Assert.True(o.activeSelf, o.name));
    public static void Hidden(params GameObject[] objects) => Assert.All(objects, o => Assert.False(o.activeSelf, o.name));
}
