// Stand-in for the Unity engine's player loop, Time and Application: the host registers the build's
// scenes and steps frames of 1/60 s of game time; nothing runs on the wall clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>What the host (the start, the tests) drives the engine with.</summary>
    public static class Engine
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public Func<bool> ready;
        }

        internal const float FrameTime = 1f / 60;
        static int frame;
        internal static double now { get { return frame / 60.0; } }
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Action> nextFrame = new List<Action>();

        /// <summary>Set by Application.Quit: the host's loop ends.</summary>
        public static bool HasQuit { get; internal set; }

        /// <summary>Starts clean: no objects, scenes, routines or time.</summary>
        public static void Reset()
        {
            GameObject.roots.Clear();
            routines.Clear();
            nextFrame.Clear();
            SceneManager.build.Clear();
            frame = 0;
            HasQuit = false;
            AudioListener.volume = 1;
        }

        /// <summary>Adds a scene to the build, in order: its name and the code that makes its objects.</summary>
        public static void AddScene(string name, Action build) { SceneManager.build.Add((name, build)); }

        /// <summary>Runs frames for this much game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !HasQuit; i--) Step();
        }

        /// <summary>One frame: Awake and Start for what became live, Update, coroutines, LateUpdate, physics.</summary>
        public static void Step()
        {
            frame++;
            var answers = nextFrame.ToList();
            nextFrame.Clear();
            answers.ForEach(a => a());
            Wake();
            foreach (var b in Behaviours().Where(b => !b.started))
                if (IsLive(b)) { b.started = true; b.Call("Start"); }
            foreach (var b in Behaviours().Where(b => b.started))
                if (IsLive(b)) b.Call("Update");
            foreach (var r in routines.ToList())
            {
                if (!IsLive(r.owner)) routines.Remove(r);
                else if (r.ready()) Advance(r);
            }
            foreach (var b in Behaviours().Where(b => b.started))
                if (IsLive(b)) b.Call("LateUpdate");
            foreach (var body in Object.FindObjectsOfType<Rigidbody>())
            {
                if ((body.constraints & RigidbodyConstraints.FreezeAll) == RigidbodyConstraints.FreezeAll)
                    body.velocity = Vector3.zero;
                else
                    body.transform.position += body.velocity * FrameTime;
            }
        }

        /// <summary>Awake, once, for every behaviour that is live and has not had it.</summary>
        internal static void Wake()
        {
            foreach (var b in Behaviours().Where(b => !b.awoken))
                if (IsLive(b)) { b.awoken = true; b.Call("Awake"); }
        }

        internal static List<MonoBehaviour> Behaviours() { return Object.FindObjectsOfType<MonoBehaviour>().ToList(); }

        static bool IsLive(MonoBehaviour b) { return b.gameObject.activeInHierarchy && b.gameObject.components.Contains(b); }

        internal static void NextFrame(Action action) { nextFrame.Add(action); }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            if (routine.body.Current is WaitForSeconds wait)
            {
                double at = now + wait.seconds - 1e-6;
                routine.ready = () => now >= at;
            }
            else
            {
                int at = frame;
                routine.ready = () => frame > at;
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return Engine.FrameTime; } }
        public static float time { get { return (float)Engine.now; } }
    }

    public static class Application
    {
        /// <summary>PERSISTENT_DATA_PATH, or a folder under the user's home; made when missing.</summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".ball-game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Quit()
        {
            foreach (var b in Engine.Behaviours()) b.Call("OnApplicationQuit");
            Engine.HasQuit = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        internal static readonly List<(string name, Action build)> build = new List<(string, Action)>();
        static Scene active;

        public static int sceneCountInBuildSettings { get { return build.Count; } }
        public static Scene GetActiveScene() { return active; }

        /// <summary>Destroys the scene's objects but the kept ones, makes the new scene, and wakes it.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var root in GameObject.roots.ToList())
                if (!root.kept) Object.Destroy(root);
            active = new Scene { name = build[sceneBuildIndex].name, buildIndex = sceneBuildIndex };
            build[sceneBuildIndex].build();
            Engine.Wake();
        }

        public static void LoadScene(string sceneName) { LoadScene(build.FindIndex(s => s.name == sceneName)); }
    }
}
