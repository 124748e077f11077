/*
 * Stand-in for the engine, not the engine: its value types, time, input, saved settings, logging,
 * the camera and the few components the game's scripts use. Sprites are blank named placeholders.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static readonly System.Random random = new();

        // The upper bound is excluded; equal bounds give that bound.
        public static int Range(int minInclusive, int maxExclusive) =>
            maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
    }

    public static class Time
    {
        // Game time: each frame adds its step times timeScale.
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    // Yielded by a coroutine, which resumes once that much game time has passed.
    public class WaitForSeconds
    {
        internal readonly float until;
        public WaitForSeconds(float seconds) { until = Time.time + seconds; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        // Stand-in only: the host sets the mouse, the wheel and the keys; all but the mouse's
        // position last one frame.
        public static Vector3 mousePosition;
        public static float scrollWheel;
        public static bool mouseDown, mouseUp;
        public static KeyCode keyDown;

        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scrollWheel : 0f;
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == keyDown;

        internal static void EndFrame()
        {
            scrollWheel = 0f;
            mouseDown = mouseUp = false;
            keyDown = KeyCode.None;
        }
    }

    // Kept in playerprefs.txt in the working directory, one key=value a line, so that saved
    // progress survives a restart.
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
            : new();

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var text) && int.TryParse(text, out var value) ? value : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) =>
            Values.TryGetValue(key, out var text) && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        static void Save() => File.WriteAllLines(file, Values.Select(pair => pair.Key + "=" + pair.Value));
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        // Stand-in only: set by Quit; the host ends its run on it.
        public static bool quitRequested;

        // There is no browser here: the address is printed.
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => quitRequested = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
    }

    // Orthographic only, on a fixed screen of 1920 x 1080.
    public class Camera : Behaviour
    {
        const float width = 1920f, height = 1080f;
        public float orthographicSize = 5f;
        public float aspect => width / height;

        public static Camera main => GameObject.all.Find(go => go.activeInHierarchy && go.GetComponent<Camera>() != null)?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2f * orthographicSize / height;
            var at = transform.position;
            return new Vector3(at.x + (position.x - width / 2f) * unit, at.y + (position.y - height / 2f) * unit, at.z + position.z);
        }
    }
}
