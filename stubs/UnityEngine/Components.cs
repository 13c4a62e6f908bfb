// Stand-in for the Unity engine's components and services, written from what src/ calls; not the
// engine's code. It keeps state only: it draws nothing, plays no sound and simulates no physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Blank art, known by its name.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    /// <summary>Blank sound, known by its name.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public AudioClip lastPlayed { get; private set; }
        /// <summary>
        /// Stays true once Play runs. Unity's isPlaying turns false when the clip ends or the
        /// source stops.
        /// </summary>
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            lastPlayed = clip;
        }

        public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
    }

    public class Animation : Behaviour
    {
        /// <summary>The default clip's name, which Play() plays.</summary>
        public string clip;
        public string lastPlayed;

        public void Play() => lastPlayed = clip;

        public void Play(string animation) => lastPlayed = animation;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>An axis-aligned box around its object's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;

        /// <summary>
        /// Min and Max ignore the object's scale and rotation, which Unity's box bounds take into
        /// account.
        /// </summary>
        internal Vector3 Min => transform.position + center - size * 0.5f;
        internal Vector3 Max => transform.position + center + size * 0.5f;
    }

    public class Collision
    {
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;

        internal Collision(Collider other) { collider = other; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// Adds the force straight to velocity, ignoring mass, time step and the body's rotation,
        /// unlike Unity's AddRelativeForce. Nothing here applies velocity or gravity.
        /// </summary>
        public void AddRelativeForce(Vector3 force) => velocity += force;
    }

    public static class Time
    {
        /// <summary>The frame's length in seconds.</summary>
        public static float deltaTime { get; internal set; }
    }

    /// <summary>Fed by the host frame by frame (Engine.Frame).</summary>
    public static class Input
    {
        internal static bool held, down, up;
        internal static KeyCode key;

        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static bool GetKeyDown(KeyCode key) => key != KeyCode.None && key == Input.key;
    }

    public static class Random
    {
        /// <summary>
        /// Fixed seed 0, unlike Unity, which seeds randomly at startup. Program calls InitState to
        /// vary it.
        /// </summary>
        static System.Random random = new System.Random(0);

        public static void InitState(int seed) => random = new System.Random(seed);

        /// <summary>min and max both included.</summary>
        public static float Range(float min, float max) => min + (max - min) * (random.Next(0x1000001) / (float)0x1000000);

        /// <summary>max excluded.</summary>
        public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);

        /// <summary>
        /// Draws nothing, unlike Unity, which draws the ray in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    /// <summary>Kept in the file that the host names (Engine.Reset), or in memory when it names none.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        static string file;

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
            if (file != null)
            {
                // Writes the whole file on every SetInt, whereas Unity writes prefs on Save or
                // quit.
                File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
            }
        }

        internal static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path != null && File.Exists(path))
            {
                foreach (string[] pair in File.ReadAllLines(path).Select(l => l.Split('=')))
                {
                    values[pair[0]] = int.Parse(pair[1]);
                }
            }
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        /// <summary>At the end of the frame every object but those kept is destroyed, then the host builds the level.</summary>
        public static void LoadLevel(int index) => Engine.nextLevel = index;

        public static void Quit() => Engine.quit = true;
    }

    public static class Physics
    {
        /// <summary>The nearest box that the ray crosses within maxDistance; never one that it starts inside.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            foreach (BoxCollider box in Engine.Boxes())
            {
                if (Crosses(box, ray, out float distance) && distance <= maxDistance
                    && (hitInfo.collider == null || distance < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = box, distance = distance };
                }
            }
            return hitInfo.collider != null;
        }

        static bool Crosses(BoxCollider box, Ray ray, out float near)
        {
            float[] min = { box.Min.x, box.Min.y, box.Min.z }, max = { box.Max.x, box.Max.y, box.Max.z };
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            near = float.MinValue;
            float far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (direction[i] == 0f)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) return false;
                    continue;
                }
                float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near >= 0f && near <= far;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        public string text = "";
    }
}
