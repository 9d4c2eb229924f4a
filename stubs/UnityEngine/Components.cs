// Stand-in for the Unity engine: time, input, saved settings, sound, bodies and colliders, text
// and sprites, only with the members the game's scripts, play/ and the tests call. No sound is
// made and nothing is drawn: a clip that starts writes a log line. Not the engine's own code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.dt;
        public static float time => Engine.frame * Engine.dt;
        public static float timeSinceLevelLoad => (Engine.frame - Engine.loadFrame) * Engine.dt;
    }

    public enum KeyCode { W, A, S, D, UpArrow, DownArrow, LeftArrow, RightArrow, Space, Return, Mouse0 }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && GetKeyDown(KeyCode.Mouse0);

        // For play/ and the tests: a key held down or let go.
        public static void SetKey(KeyCode key, bool isDown)
        {
            if (isDown) held.Add(key); else held.Remove(key);
        }

        internal static void Clear() => held.Clear();

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(held.Except(last));
            last.Clear();
            last.UnionWith(held);
        }
    }

    // Kept as key=value lines in the file that PLAYERPREFS_FILE names (playerprefs.txt by default).
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";

        static Dictionary<string, string> Values => values ??= File.Exists(Path)
            ? File.ReadAllLines(Path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key) => int.TryParse(GetString(key), out int v) ? v : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out string v) ? v : "";
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(Path, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        float until = -1f;

        public bool isPlaying => Time.time < until;

        public void Play() => PlayDelayed(0f);

        public void PlayDelayed(float delay)
        {
            if (clip == null) return;
            until = Time.time + delay + clip.length;
            AudioClip playing = clip;
            if (delay <= 0f) Sound(playing);
            else Engine.Schedule(delay, gameObject, () => Sound(playing));
        }

        public void PlayOneShot(AudioClip clip) => Sound(clip);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Sound(clip);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Sound(clip);

        static void Sound(AudioClip clip) => Engine.Log("sound: " + clip.name);
    }

    public class Rigidbody : Component
    {
        internal Vector3 velocity;
        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
    }

    public class Rigidbody2D : Component
    {
        public Vector3 velocity;
        public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
    }

    // A box centred on the object, not turned; a flat one (2D) leaves z out.
    public abstract class Shape : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
        public bool isTrigger;
        internal abstract bool flat { get; }

        internal bool Overlaps(Shape o)
        {
            Vector3 a = transform.position, b = o.transform.position;
            return flat == o.flat && Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y
                && (flat || Math.Abs(a.z - b.z) * 2 < size.z + o.size.z);
        }
    }

    public class Collider : Shape { internal override bool flat => false; }
    public class Collider2D : Shape { internal override bool flat => true; }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class TextMesh : Component { public string text = ""; }
    public class SpriteRenderer : Component { public Sprite sprite; }
    public class Sprite : Object { public Sprite(string name) { this.name = name; } }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
