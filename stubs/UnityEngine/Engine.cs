// Stand-in for the Unity engine: the player loop that Unity runs inside the engine, and the hooks
// the host (example/) uses to set up the scene, feed input and read what happened.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        private static List<GameObject> objects = new List<GameObject>();
        private static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly List<KeyCode> pressed = new List<KeyCode>();

        /// <summary>
        /// Sounds started, URLs opened and Debug.Log lines, in order, each with its prefix.
        /// </summary>
        public static List<string> reports = new List<string>();
        public static Action<string> onReport;

        /// <summary>
        /// What OnGUI drew in the last frame.
        /// </summary>
        public static List<GUI.Drawn> screen = new List<GUI.Drawn>();

        public static bool quit
        {
            get { return Application.quit; }
        }

        public static void Reset(RuntimePlatform platform, int width, int height, string prefsFile, int seed, float deltaTime)
        {
            objects = new List<GameObject>();
            touching = new HashSet<(BoxCollider, BoxCollider)>();
            reports = new List<string>();
            screen = new List<GUI.Drawn>();
            Input.down.Clear();
            Input.held.Clear();
            pressed.Clear();
            Input.mouseDown = Input.mouseHeld = false;
            Input.currentTouches = new Touch[0];
            GUI.click = null;
            GUI.typed = string.Empty;
            Application.platform = platform;
            Application.quit = false;
            Screen.width = width;
            Screen.height = height;
            // Every frame advances by this same fixed deltaTime, unlike Unity, where deltaTime is
            // the measured time of the last frame.
            Time.deltaTime = deltaTime;
            RenderSettings.fog = false;
            Random.seed = seed;
            PlayerPrefs.Load(prefsFile);
        }

        internal static void Register(GameObject g)
        {
            objects.Add(g);
        }

        internal static void Report(string line)
        {
            reports.Add(line);
            if (onReport != null)
            {
                onReport(line);
            }
        }

        /// <summary>
        /// Takes an object and its children out of the scene, to serve as a prefab.
        /// </summary>
        public static void MakePrefab(GameObject prefab)
        {
            foreach (GameObject g in prefab.SelfAndDescendants(true))
            {
                g.isPrefab = true;
                objects.Remove(g);
            }
        }

        /// <summary>
        /// The components of that type on the scene's active objects.
        /// </summary>
        public static IEnumerable<T> Active<T>()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();
        }

        /// <summary>
        /// A virtual button's name gives its first key; any other name is a KeyCode.
        /// </summary>
        public static KeyCode KeyFor(string name)
        {
            return Input.buttons.TryGetValue(name, out KeyCode[] keys) ? keys[0] : (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
        }

        /// <summary>
        /// Down for the next frame only.
        /// </summary>
        public static void Press(KeyCode key)
        {
            Hold(key);
            pressed.Add(key);
        }

        public static void Hold(KeyCode key)
        {
            Input.down.Add(key);
            Input.held.Add(key);
        }

        public static void Release(KeyCode key)
        {
            Input.held.Remove(key);
        }

        public static void Touch(float x, float y)
        {
            Input.currentTouches = new[] { new Touch { position = new Vector2(x, y), phase = TouchPhase.Began } };
        }

        public static void Type(string text)
        {
            GUI.typed = text;
        }

        /// <summary>
        /// Two frames: the mouse button goes down, then comes up at the point, where the GUI
        /// buttons take the click.
        /// </summary>
        public static void Click(Vector2 point)
        {
            Input.mouseDown = Input.mouseHeld = true;
            Frame();
            Input.mouseHeld = false;
            GUI.click = point;
            Frame();
        }

        public static void Frame()
        {
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour s in scripts.Where(s => !s.started))
            {
                if (Live(s))
                {
                    s.started = true;
                    Call(s, "Start");
                }
            }
            scripts = Scripts();
            RunAll(scripts, "Update");
            Triggers();
            foreach (Animation a in Active<Animation>())
            {
                a.Advance(Time.deltaTime);
            }
            RunAll(scripts, "LateUpdate");
            GUI.drawing = new List<GUI.Drawn>();
            GUI.color = new Color(1, 1, 1, 1);
            // OnGUI runs once per frame here; Unity can call it several times a frame, once per
            // GUI event.
            RunAll(scripts, "OnGUI");
            screen = GUI.drawing;
            // Coroutines resume once per frame after OnGUI, whatever they yielded apart from WWW,
            // and only while the script is enabled and active. Unity resumes them after Update,
            // honours waits such as WaitForSeconds, and keeps running them when only the script is
            // disabled.
            foreach (MonoBehaviour s in scripts.Where(Live))
            {
                foreach (Coroutine c in s.coroutines.ToList())
                {
                    WWW w = c.routine.Current as WWW;
                    if (w != null)
                    {
                        w.Wait();
                    }
                    if (!c.routine.MoveNext())
                    {
                        s.coroutines.Remove(c);
                    }
                }
            }
            Input.down.Clear();
            foreach (KeyCode k in pressed)
            {
                Input.held.Remove(k);
            }
            pressed.Clear();
            Input.mouseDown = false;
            Input.currentTouches = new Touch[0];
            GUI.click = null;
            GUI.typed = string.Empty;
        }

        private static List<MonoBehaviour> Scripts()
        {
            return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
        }

        private static bool Live(MonoBehaviour s)
        {
            return s.enabled && s.gameObject.activeInHierarchy;
        }

        private static void RunAll(List<MonoBehaviour> scripts, string method)
        {
            foreach (MonoBehaviour s in scripts)
            {
                if (s.started && Live(s))
                {
                    Call(s, method);
                }
            }
        }

        private static void Call(MonoBehaviour s, string method, params object[] args)
        {
            Type t = s.GetType();
            if (!methods.TryGetValue((t, method), out MethodInfo m))
            {
                m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(t, method)] = m;
            }
            if (m != null)
            {
                try
                {
                    m.Invoke(s, args);
                }
                catch (TargetInvocationException e)
                {
                    // An exception from a script is rethrown out of Frame and ends the run; Unity
                    // logs it and goes on with the frame.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            }
        }

        /// <summary>
        /// Sends OnTriggerEnter to the scripts of both objects when two boxes begin to overlap.
        /// </summary>
        private static void Triggers()
        {
            // Here any two enabled overlapping boxes trigger, with no Rigidbody or trigger flag
            // needed. Only OnTriggerEnter is sent, and it comes after Update. Unity needs a
            // Rigidbody and a trigger collider, also sends OnTriggerStay and OnTriggerExit, and
            // handles triggers before Update.
            List<BoxCollider> boxes = Active<BoxCollider>().Where(b => b.enabled).ToList();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    if (boxes[i].Overlaps(boxes[j]))
                    {
                        now.Add((boxes[i], boxes[j]));
                    }
                }
            }
            foreach ((BoxCollider a, BoxCollider b) in now.Where(p => !touching.Contains(p)))
            {
                foreach (MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    Call(s, "OnTriggerEnter", b);
                }
                foreach (MonoBehaviour s in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    Call(s, "OnTriggerEnter", a);
                }
            }
            touching = now;
        }
    }
}
