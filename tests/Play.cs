/*
 * Starts scenes, finds objects and components, feeds keys and clicks, and reads the log for the
 * tests, all through the static Engine, Input and PlayerPrefs. Because every test shares that
 * state, tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives play/'s scenes through the stand-in engine, as the program does.
static class Play
{
    [ModuleInitializer]
    internal static void Init()
    {
        // Runs once before any test: it points PlayerPrefs at a file in the temp folder and
        // registers the scenes.
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt"));
        Scenes.Register();
    }

    public static string Scene => SceneManager.GetActiveScene().name;
    public static GameObject Find(string name) => Engine.Find(name);
    public static T Get<T>(string name) => Engine.Find(name).GetComponent<T>();
    public static T[] All<T>() => Engine.Objects.Select(g => g.GetComponent<T>()).Where(c => c != null).ToArray();
    public static bool Logged(string text) => Engine.Lines.Any(l => l.Contains(text));

    public static void Click(string name)
    {
        Assert.True(Engine.Click(name));
        // Two frames let the click's handler run and any scene load it requests take effect at
        // frame end.
        Engine.Step(2);
    }

    public static void Hold(KeyCode key, float seconds)
    {
        Input.SetKey(key, true);
        Engine.Run(seconds);
        Input.SetKey(key, false);
    }

    /// <summary>
    /// Holds the key for exactly one frame.
    /// </summary>
    public static void Press(KeyCode key) => Hold(key, Engine.dt);

    public static void Flags(int value)
    {
        foreach (string item in Scenes.Items) PlayerPrefs.SetInt(item, value);
    }

    // Puts an object where the player is, so that the next frame's physics meets them.
    public static void OntoPlayer(GameObject go) => go.transform.position = Find("Player").transform.position;
}
