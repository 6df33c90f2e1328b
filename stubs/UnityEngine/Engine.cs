// Host side of the Unity engine stand-in: what Unity's player does for a game. Scenes are
// registered under their names as code that builds them, and frames run on a fixed step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static bool building;
        internal static string scene = "", pending;
        internal static int frame;

        /// <summary>
        /// Unscaled seconds of one frame.
        /// </summary>
        public static float FrameTime = 1 / 30f;

        /// <summary>
        /// The label of the GUI.Button that is pressed in the next frame.
        /// </summary>
        public static string Pressed;

        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Builds objects as a scene file would: every script is woken only once all are made and
        /// their fields are set.
        /// </summary>
        static void Build(Action build)
        {
            int first = objects.Count;
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (MonoBehaviour m in objects.Skip(first).ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                m.Wake();
            }
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        public static void RunSeconds(float seconds)
        {
            Run((int)Math.Ceiling(seconds / FrameTime - 0.001f));
        }

        /// <summary>
        /// One frame: scene loads, Start, Update, Invoke, coroutines, LateUpdate, OnGUI, then the
        /// objects destroyed in it.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (AsyncOperation op in loads.ToList())
            {
                if (op.progress < 0.9f)
                {
                    op.progress = Math.Min(0.9f, op.progress + 0.45f);
                }
                else
                {
                    op.isDone = true;
                    pending = op.scene;
                    loads.Remove(op);
                }
            }
            if (pending != null)
            {
                Load();
            }
            foreach (MonoBehaviour m in Running())
            {
                if (!m.started && m.enabled)
                {
                    m.started = true;
                    m.Send("Start");
                }
            }
            Send("Update");
            foreach (Invocation i in invokes.Where(i => i.due <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.target)
                {
                    i.target.Send(i.method);
                }
            }
            foreach (Coroutine c in coroutines.ToList())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(c);
                }
                else if (c.Ready())
                {
                    c.Step();
                }
            }
            Send("LateUpdate");
            Send("OnGUI");
            Pressed = null;
            doomed.ForEach(o => o.Kill());
            doomed.Clear();
        }

        /// <summary>
        /// Clears every object, scene load, timer and saved value, as a fresh start of the player.
        /// Registered scenes stay.
        /// </summary>
        public static void Reset()
        {
            objects.ToList().ForEach(g => g.Kill());
            invokes.Clear();
            coroutines.Clear();
            loads.Clear();
            doomed.Clear();
            PlayerPrefs.ints.Clear();
            scene = "";
            pending = Pressed = null;
            Time.time = 0;
            Time.timeScale = AudioListener.volume = 1;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            Application.internetReachability = NetworkReachability.NotReachable;
        }

        static void Load()
        {
            string name = pending;
            pending = null;
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList())
            {
                g.Kill();
            }
            scene = name;
            Build(build);
        }

        static List<MonoBehaviour> Running()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => m.awoken).ToList();
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour m in Running())
            {
                if (m && m.enabled && m.started && m.gameObject.activeInHierarchy)
                {
                    m.Send(message);
                }
            }
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// A scene load: progress climbs to 0.9 over two frames, and the scene loads on the next.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        internal string scene;

        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    /// <summary>
    /// Resumes on a later frame: after null, once a WaitForSeconds has passed on scaled time, or
    /// once an AsyncOperation is done.
    /// </summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        float due;
        int frame;

        internal bool Ready()
        {
            return frame < Engine.frame && Time.time >= due && !(routine.Current is AsyncOperation op && !op.isDone);
        }

        internal void Step()
        {
            frame = Engine.frame;
            bool more;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (!more)
            {
                Engine.coroutines.Remove(this);
            }
            else if (routine.Current is WaitForSeconds w)
            {
                due = Time.time + w.seconds;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>
    /// LoadScene takes effect on the next frame; the old scene's objects go, kept ones stay.
    /// </summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.scene };
        }

        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(op);
            return op;
        }
    }
}
