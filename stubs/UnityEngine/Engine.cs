// Stand-in for the engine the scripts were written for: its scenes, its frames and a plain text
// view in the terminal. AddScene, Prefab, Frame, Run and quit are for the start; the engine's
// editor and player would do their work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public double due;
            public string method;
            public float repeat = -1;
            public IEnumerator routine;
        }

        public static bool quit;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        internal static List<Timer> timers = new List<Timer>();
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static double time;
        internal static bool loading;
        internal static string pending;
        internal static AudioClip lastClip;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static void AddScene(string name, Action setUp)
        {
            scenes[name] = setUp;
        }

        // An object kept out of the scene, for Instantiate to copy.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, true);
        }

        // One frame of deltaTime seconds with the keys pressed in it.
        public static void Frame(float deltaTime, params KeyCode[] pressed)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            keys = new HashSet<KeyCode>(pressed);
            List<MonoBehaviour> behaviours = Live<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            behaviours.ForEach(b => CallLive(b, "Update"));
            // A timer whose owner is disabled is dropped here. In Unity, disabling a behaviour
            // does not stop its coroutines; only deactivating or destroying its object does.
            foreach (Timer timer in timers.Where(t => t.due <= time + 1e-9).ToList())
            {
                if (!IsLive(timer.owner))
                {
                    timers.Remove(timer);
                }
                else if (timer.routine != null)
                {
                    if (!Step(timer))
                    {
                        timers.Remove(timer);
                    }
                }
                else
                {
                    Call(timer.owner, timer.method);
                    timer.due += timer.repeat;
                    if (timer.repeat < 0)
                    {
                        timers.Remove(timer);
                    }
                }
            }
            behaviours.ForEach(b => CallLive(b, "LateUpdate"));
            // Every pair of overlapping unit boxes sends OnTriggerStay2D to both objects each
            // frame. Unity sends it only when one of the colliders is a trigger and a Rigidbody2D
            // is involved.
            List<Collider2D> colliders = Live<Collider2D>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    if (colliders[i].Overlaps(colliders[j]))
                    {
                        Trigger(colliders[i].gameObject, colliders[j]);
                        Trigger(colliders[j].gameObject, colliders[i]);
                    }
                }
            }
            keys.Clear();
            if (pending != null)
            {
                Load();
            }
        }

        // About 60 frames a second on the wall clock, with keys from the terminal, until Quit.
        public static void Run()
        {
            Stopwatch clock = Stopwatch.StartNew();
            double last = 0;
            string shown = null;
            Console.CursorVisible = false;
            while (!quit)
            {
                List<KeyCode> pressed = new List<KeyCode>();
                while (Console.KeyAvailable)
                {
                    pressed.Add(Key(Console.ReadKey(true).Key));
                }
                double now = clock.Elapsed.TotalSeconds;
                Frame((float)(now - last), pressed.ToArray());
                last = now;
                string view = View();
                if (view != shown)
                {
                    Console.Write("\u001b[H\u001b[2J" + view);
                    shown = view;
                }
                Thread.Sleep(16);
            }
            Console.CursorVisible = true;
        }

        static KeyCode Key(ConsoleKey key)
        {
            switch (key)
            {
                case ConsoleKey.LeftArrow: return KeyCode.LeftArrow;
                case ConsoleKey.RightArrow: return KeyCode.RightArrow;
                case ConsoleKey.UpArrow: return KeyCode.UpArrow;
                case ConsoleKey.DownArrow: return KeyCode.DownArrow;
                case ConsoleKey.Escape: return KeyCode.Escape;
                case ConsoleKey.Delete: return KeyCode.Delete;
                case ConsoleKey.Spacebar: return KeyCode.Space;
                default: return KeyCode.None;
            }
        }

        // Each sprite as the first character of its name at its rounded (x, y), top row first,
        // the nearer over the farther and the later-made over the earlier; then the texts, a mark
        // per image and the last clip started.
        static string View()
        {
            StringBuilder view = new StringBuilder();
            List<SpriteRenderer> sprites = objects.SelectMany(o => o.components.OfType<SpriteRenderer>()).Where(s => IsLive(s) && s.sprite != null && s.sprite.name.Length > 0).OrderByDescending(s => s.transform.position.z).ToList();
            if (sprites.Count > 0)
            {
                Func<float, int> round = v => (int)Math.Round(v);
                int left = sprites.Min(s => round(s.transform.position.x)), right = sprites.Max(s => round(s.transform.position.x));
                int bottom = sprites.Min(s => round(s.transform.position.y)), top = sprites.Max(s => round(s.transform.position.y));
                char[,] grid = new char[right - left + 1, top - bottom + 1];
                foreach (SpriteRenderer s in sprites)
                {
                    grid[round(s.transform.position.x) - left, round(s.transform.position.y) - bottom] = s.sprite.name[0];
                }
                for (int y = top; y >= bottom; y--)
                {
                    for (int x = left; x <= right; x++)
                    {
                        view.Append(grid[x - left, y - bottom] == '\0' ? ' ' : grid[x - left, y - bottom]);
                    }
                    view.Append('\n');
                }
            }
            Live<Text>().ForEach(t => view.Append(t.text + "\n"));
            view.Append(new string('*', Live<Image>().Count) + "\n");
            if (lastClip != null)
            {
                view.Append("sound: " + lastClip.name + "\n");
            }
            return view.ToString();
        }

        static void Load()
        {
            foreach (GameObject gameObject in objects)
            {
                Object.Destroy(gameObject);
            }
            objects.Clear();
            components.Clear();
            timers.Clear();
            loading = true;
            scenes[pending]();
            pending = null;
            loading = false;
            components.ToList().ForEach(Awake);
        }

        internal static List<T> Live<T>() where T : Component
        {
            return components.OfType<T>().Where(IsLive).ToList();
        }

        static bool IsLive(Component component)
        {
            return !component.destroyed && !component.gameObject.destroyed && (!(component is Behaviour b) || b.enabled);
        }

        internal static void Awake(Component component)
        {
            if (!component.awoken && !component.destroyed)
            {
                component.awoken = true;
                Call(component, "Awake");
            }
        }

        static void Trigger(GameObject gameObject, Collider2D other)
        {
            gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(b => CallLive(b, "OnTriggerStay2D", other));
        }

        static void CallLive(MonoBehaviour behaviour, string name, params object[] args)
        {
            if (IsLive(behaviour))
            {
                Call(behaviour, name, args);
            }
        }

        // Calls a method by name, private ones too; nothing when the class has none.
        internal static object Call(Component component, string name, params object[] args)
        {
            (Type, string) key = (component.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = methods[key] = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            return method?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Runs a coroutine to its next yield; false when it has ended.
        internal static bool Step(Timer timer)
        {
            if (!timer.routine.MoveNext())
            {
                return false;
            }
            // A yield other than WaitForSeconds makes the coroutine due at the current time. One
            // started in Start or Update therefore takes its next step in this same frame's timer
            // pass, where Unity resumes a yield of null in the next frame.
            timer.due = time + ((timer.routine.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }
    }
}
