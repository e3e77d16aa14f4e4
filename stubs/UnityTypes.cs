// Plain stand-in for the Unity engine's small types and static services (Unity cannot run here):
// only the members the game's scripts call, with the behaviour they count on (see shared/DESIGN.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public static readonly Vector3 one = new Vector3(1, 1, 1);
        public static readonly Vector3 up = new Vector3(0, 1, 0);
        public static readonly Vector3 forward = new Vector3(0, 0, 1);
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            return m <= maxDelta || m == 0 ? target : current + d / m * maxDelta;
        }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object o) { return o is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static readonly Quaternion identity = new Quaternion(0, 0, 0, 1);

        public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

        /// The rotation whose z axis is forward and whose y axis is as near up as it can be.
        public static Quaternion LookRotation(Vector3 forward, Vector3 up)
        {
            Vector3 f = forward.normalized;
            if (f == Vector3.zero) return identity;
            Vector3 r = Vector3.Cross(up, f).normalized;
            if (r == Vector3.zero) r = Vector3.Cross(new Vector3(1, 0, 0), f).normalized;
            Vector3 u = Vector3.Cross(f, r);
            float trace = r.x + u.y + f.z;
            if (trace > 0)
            {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
            }
            if (r.x > u.y && r.x > f.z)
            {
                float s = (float)Math.Sqrt(1 + r.x - u.y - f.z) * 2;
                return new Quaternion(s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
            }
            if (u.y > f.z)
            {
                float s = (float)Math.Sqrt(1 + u.y - r.x - f.z) * 2;
                return new Quaternion((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
            }
            float t = (float)Math.Sqrt(1 + f.z - r.x - u.y) * 2;
            return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
        }

        /// Normalised interpolation along the shorter arc; t is clamped to 0..1.
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            // This stub blends the four components linearly and renormalises, unlike Unity, which
            // interpolates along the arc at a constant angular rate. The ends match, but midway
            // rotations differ for wide angles.
            t = Mathf.Clamp01(t);
            float sign = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
            Quaternion q = new Quaternion(a.x + (sign * b.x - a.x) * t, a.y + (sign * b.y - a.y) * t, a.z + (sign * b.z - a.z) * t, a.w + (sign * b.w - a.w) * t);
            float m = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return m < 1e-6f ? identity : new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color green { get { return new Color(0, 1, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
        /// <summary>
        /// This stub compares each channel exactly, unlike Unity, whose Color equality allows a
        /// small tolerance.
        /// </summary>
        public static bool operator ==(Color a, Color b) { return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a; }
        public static bool operator !=(Color a, Color b) { return !(a == b); }
        public override bool Equals(object o) { return o is Color c && this == c; }
        public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
    }

    public static class Mathf
    {
        public static float Clamp01(float t) { return t < 0 ? 0 : t > 1 ? 1 : t; }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
        public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Random
    {
        internal static System.Random rng = new System.Random();
        /// The upper bound is excluded.
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
    }

    public struct Resolution { public int width, height; }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    public enum KeyCode { None, Escape, LeftArrow, RightArrow }

    public enum SystemLanguage { English, Russian, Chinese, Korean, Japanese, German, French, Spanish, Italian, Portuguese }

    public static class Time
    {
        public const float FrameLength = 0.02f;
        public static float timeScale = 1;
        /// Scaled seconds since the start.
        public static float time;
        /// <summary>
        /// Every frame lasts exactly 0.02 s here, scaled by timeScale, so deltaTime is 0 at
        /// timeScale 0. Unity measures each frame's real length instead.
        /// </summary>
        public static float deltaTime { get { return FrameLength * timeScale; } }
        public static float unscaledDeltaTime { get { return FrameLength; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1024 by 768 in this stub, unlike Unity, which reports the actual window size.
        /// currentResolution copies these values rather than reading the display.
        /// </summary>
        public static int width { get { return 1024; } }
        public static int height { get { return 768; } }
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Player.MousePosition; } }
        public static bool GetKey(KeyCode key) { return Player.keys.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Player.keys.Contains(key) && !Player.lastKeys.Contains(key); }
        /// <summary>
        /// Only button 0 ever reads as pressed in this stub, whereas Unity also reports the right
        /// and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && Player.button; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Player.button && !Player.lastButton; }
        /// "Mouse X": how far the pointer moved along x since the last frame.
        public static float GetAxis(string axis) { return axis == "Mouse X" ? Player.MousePosition.x - Player.lastMouse.x : 0; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        /// Printed as Unity's console does.
        public static void LogException(Exception e)
        {
            string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + where);
        }
    }

    public static class Application
    {
        internal static string pendingLevel;
        public static string loadedLevelName { get; internal set; } = "";
        /// The level is loaded at the end of the frame.
        public static void LoadLevel(string name) { pendingLevel = name; }
        public static SystemLanguage systemLanguage
        {
            get
            {
                // The language part of LANG, in the enum's order; English for any other.
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                int i = Array.IndexOf(new[] { "en", "ru", "zh", "ko", "ja", "de", "fr", "es", "it", "pt" }, lang.Split('_', '.')[0]);
                return i < 0 ? SystemLanguage.English : (SystemLanguage)i;
            }
        }
        /// OnApplicationQuit on every object, then the player ends.
        public static void Quit()
        {
            foreach (MonoBehaviour b in Player.Behaviours())
                Player.Send(b, "OnApplicationQuit", null);
            PlayerPrefs.Save();
            Player.HasQuit = true;
        }
    }

    /// Kept in a file beside the running program (git does not track it), so settings survive to the next start.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string FilePath { get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int tab = line.IndexOf('\t');
                            if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                        }
                }
                return values;
            }
        }

        internal static void Forget() { values = null; }

        static string Get(string key, string kind)
        {
            string v;
            return Values.TryGetValue(key, out v) && v.StartsWith(kind) ? v.Substring(2) : null;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Get(key, "i:");
            return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture);
        }
        public static float GetFloat(string key, float defaultValue = 0)
        {
            string v = Get(key, "f:");
            return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture);
        }
        public static void SetInt(string key, int value) { Values[key] = "i:" + value.ToString(CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Values[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture); }
        public static void DeleteAll() { Values.Clear(); }
        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(FilePath, lines);
        }
    }

    /// Boxes in world space, in the screen's plane.
    public static class Physics
    {
        static IEnumerable<BoxCollider> Boxes()
        {
            foreach (GameObject go in Player.SceneObjects(true))
                foreach (Component c in go.components)
                    if (c is BoxCollider box && box.enabled) yield return box;
        }

        static void Bounds(BoxCollider box, out Vector3 centre, out Vector3 half)
        {
            Vector3 scale = box.transform.lossyScale;
            centre = box.transform.position + Vector3.Scale(box.center, scale);
            Vector3 size = Vector3.Scale(box.size, scale);
            half = new Vector3(Math.Abs(size.x), Math.Abs(size.y), Math.Abs(size.z)) / 2;
        }

        /// <summary>
        /// Only enabled BoxColliders are tested here, and only in x and y, so z never matters.
        /// Unity tests every collider type in full 3D.
        /// </summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            var hits = new List<Collider>();
            foreach (BoxCollider box in Boxes())
            {
                Vector3 c, h;
                Bounds(box, out c, out h);
                float dx = Math.Max(0, Math.Abs(position.x - c.x) - h.x);
                float dy = Math.Max(0, Math.Abs(position.y - c.y) - h.y);
                if (dx * dx + dy * dy <= radius * radius) hits.Add(box);
            }
            return hits.ToArray();
        }

        /// The ray points into the screen: the nearest box under its origin is hit (the first in scene order on a tie).
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            bool found = false;
            foreach (BoxCollider box in Boxes())
            {
                Vector3 c, h;
                Bounds(box, out c, out h);
                // This stub ignores the ray's direction and takes the distance to the box's near
                // face in z. Unity casts along the direction against every collider.
                float distance = c.z - h.z - ray.origin.z;
                if (Math.Abs(ray.origin.x - c.x) > h.x || Math.Abs(ray.origin.y - c.y) > h.y || distance > maxDistance) continue;
                if (found && distance >= hit.distance) continue;
                found = true;
                hit.collider = box;
                hit.distance = distance;
                hit.point = new Vector3(ray.origin.x, ray.origin.y, c.z - h.z);
            }
            return found;
        }
    }
}
