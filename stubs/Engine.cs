// Stand-in for UnityEngine's static services: Time, Input (with the host's setters), Application,
// Screen, GUI, PlayerPrefs (kept in memory, saved to a file in the user's application-data folder)
// and Physics (a box raycast; no simulation).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode
    {
        None = 0,
        UpArrow = 273,
        DownArrow = 274,
        Mouse0 = 323,
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();

        /// <summary>Host: the pointer's pixel position.</summary>
        public static Vector3 mousePosition;
        /// <summary>Host: this frame's scroll, read by GetAxis("Mouse ScrollWheel").</summary>
        public static float scrollWheel;

        /// <summary>Host: holds a key down from the next frame on (KeyCode.Mouse0 is mouse button 0).</summary>
        public static void Press(KeyCode key)
        {
            if (held.Add(key)) pressed.Add(key);
        }

        /// <summary>Host: lets a held key go.</summary>
        public static void Release(KeyCode key)
        {
            if (held.Remove(key)) released.Add(key);
        }

        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
        public static bool GetKeyUp(KeyCode key) => released.Contains(key);
        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
        public static float GetAxis(string axisName) => axisName == "Mouse ScrollWheel" ? scrollWheel : 0;

        internal static void EndFrame()
        {
            pressed.Clear();
            released.Clear();
            scrollWheel = 0;
        }

        internal static void Clear()
        {
            EndFrame();
            held.Clear();
            mousePosition = new Vector3(0, 0, 0);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>At the end of the current frame, or at once outside a frame.</summary>
        public static void LoadLevel(int index) => Host.LoadLevel(index);
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 600;
    }

    public static class GUI
    {
        public static Color color = Color.white;
        public static int depth;

        /// <summary>Nothing is drawn.</summary>
        public static void DrawTexture(Rect position, Texture2D image) { }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string FilePath => Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity-standin", "PlayerPrefs.txt");

        /// <summary>Read back from the saved file on first use.</summary>
        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath).Select(l => l.Split('\t')))
                        values[line[0]] = int.Parse(line[1]);
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;

        public static void DeleteAll()
        {
            Values.Clear();
            if (File.Exists(FilePath)) File.Delete(FilePath);
        }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "\t" + pair.Value));
        }
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider on an active object, each an axis-aligned box around its object.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            var nearest = float.PositiveInfinity;
            foreach (var g in Host.objects.Where(g => g.activeInHierarchy))
                foreach (var collider in g.components.OfType<Collider>().Where(c => c.enabled))
                {
                    var size = collider is BoxCollider box ? box.size : new Vector3(1, 1, 1);
                    var scale = g.transform.localScale;
                    var half = new Vector3(size.x * scale.x, size.y * scale.y, size.z * scale.z) / 2;
                    if (HitBox(ray, g.transform.position - half, g.transform.position + half, out var distance) && distance < nearest)
                    {
                        nearest = distance;
                        hitInfo.point = ray.GetPoint(distance);
                    }
                }
            return nearest < float.PositiveInfinity;
        }

        static bool HitBox(Ray ray, Vector3 min, Vector3 max, out float near)
        {
            near = 0;
            var far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (var axis = 0; axis < 3; axis++)
            {
                if (Math.Abs(d[axis]) < 1e-8f)
                {
                    if (o[axis] < lo[axis] || o[axis] > hi[axis]) return false;
                    continue;
                }
                var t1 = (lo[axis] - o[axis]) / d[axis];
                var t2 = (hi[axis] - o[axis]) / d[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            return true;
        }

        /// <summary>Kept for the call only: there is no physics step.</summary>
        public static void IgnoreCollision(Collider collider1, Collider collider2) { }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    /// <summary>Sent by the host as a collision with another object.</summary>
    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
        public Collider collider => (Collider) gameObject.GetComponent(typeof(Collider));
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
