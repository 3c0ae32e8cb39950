// Stand-in for the engine the scripts were written for: vectors, input, time, stored settings,
// art, sound, 2D physics and UI, with only the members that the scripts and the start call.
// Art and sound are blank placeholders that carry a name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 left { get { return new Vector2(-1, 0); } }
        public static Vector2 right { get { return new Vector2(1, 0); } }
        public static Vector2 up { get { return new Vector2(0, 1); } }
        public static Vector2 down { get { return new Vector2(0, -1); } }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y) : this(x, y, 0)
        {
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Ray2D
    {
        public Vector2 origin;
        public Vector2 direction;

        public Ray2D(Vector2 origin, Vector2 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // max is excluded; min when max <= min.
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public enum KeyCode
    {
        None,
        Escape,
        Space,
        Delete,
        LeftArrow,
        RightArrow,
        UpArrow,
        DownArrow,
    }

    public static class Input
    {
        public static bool anyKey
        {
            get { return Engine.keys.Count > 0; }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keys.Contains(key);
        }

        // The terminal tells no key-up, so a key is held only in the frame it is pressed.
        public static bool GetKey(KeyCode key)
        {
            return GetKeyDown(key);
        }
    }

    public static class Application
    {
        public static void Quit()
        {
            Engine.quit = true;
        }
    }

    // Kept in a small file in the user's local data folder, so it outlives a restart.
    public static class PlayerPrefs
    {
        static string Path()
        {
            string folder = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "UnityEngine-stand-in");
            Directory.CreateDirectory(folder);
            return System.IO.Path.Combine(folder, "PlayerPrefs.txt");
        }

        static Dictionary<string, int> Read()
        {
            string path = Path();
            return File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
        }

        public static int GetInt(string key)
        {
            return Read().GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(Path(), prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    // No sound device here: the view shows the name of the last clip started.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            Engine.lastClip = clip;
        }

        public void PlayDelayed(float delay)
        {
            Engine.lastClip = clip;
        }
    }

    // A unit box centred on its object.
    public class Collider2D : Behaviour
    {
        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) < 1 && Math.Abs(a.y - b.y) < 1;
        }

        // The distance along the ray at which it enters the box, or infinity when it misses.
        internal float Enter(Vector2 origin, Vector2 direction)
        {
            float[] o = { origin.x, origin.y }, d = { direction.x, direction.y }, c = { transform.position.x, transform.position.y };
            float near = 0, far = float.PositiveInfinity;
            for (int i = 0; i < 2; i++)
            {
                float low = c[i] - 0.5f, high = c[i] + 0.5f;
                if (d[i] == 0)
                {
                    if (o[i] < low || o[i] > high)
                    {
                        return float.PositiveInfinity;
                    }
                    continue;
                }
                float t1 = (low - o[i]) / d[i], t2 = (high - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public static class Physics2D
    {
        // The nearest collider on a layer in the mask that the ray meets within the distance.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D hit = new RaycastHit2D();
            float nearest = float.PositiveInfinity;
            foreach (Collider2D collider in Engine.Live<Collider2D>())
            {
                float t = collider.Enter(origin, direction);
                if ((layerMask & (1 << collider.gameObject.layer)) != 0 && t <= distance && t < nearest)
                {
                    nearest = t;
                    hit.collider = collider;
                }
            }
            return hit;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Takes effect at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }
    }
}
