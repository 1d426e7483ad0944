// A stand-in for the Unity engine, not Unity itself: the host's side of it, and Time, Application
// and Input. A frame is a fixed 0.02 s of game time, and a text log on standard output stands in
// for picture and sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// What a host needs to drive the scripts: levels, button presses and the frame loop.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        static long frames;
        static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<string> pressed = new HashSet<string>();
        internal static string levelToLoad;

        /// <summary>
        /// True while a script's constructor runs, where Unity allows no calls to Random.
        /// </summary>
        internal static bool constructing;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; public long after; }

        /// <summary>
        /// Game time in seconds, counted in frames.
        /// </summary>
        internal static double time => frames * 0.02;

        /// <summary>
        /// The objects of the level; templates are not among them.
        /// </summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        public static void Register(string level, Action build) => levels[level] = build;

        /// <summary>
        /// Removes the level's objects and builds the level of that name.
        /// </summary>
        public static void Load(string level)
        {
            objects.Clear(); doomed.Clear(); routines.Clear();
            levelToLoad = null;
            levels[level]();
            Log("level " + level + " loaded");
        }

        /// <summary>
        /// Puts objects into the level, and runs the Awake() and Main() of each of their scripts at
        /// once.
        /// </summary>
        public static void Place(params GameObject[] placed)
        {
            foreach (var o in placed)
            {
                objects.Add(o);
                foreach (var script in o.Scripts())
                {
                    Call(script, "Awake");
                    Call(script, "Main");
                }
            }
        }

        /// <summary>
        /// Makes a component through its constructor. As in Unity, an error there is logged, and the
        /// component is kept with what the constructor set before it.
        /// </summary>
        internal static Component Make(Type type)
        {
            var component = (Component)RuntimeHelpers.GetUninitializedObject(type);
            constructing = component is MonoBehaviour;
            try
            {
                type.GetConstructor(Type.EmptyTypes).Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Log($"error in the constructor of {type.Name}: {e.InnerException.Message}");
            }
            finally
            {
                constructing = false;
            }
            return component;
        }

        /// <summary>
        /// Holds these buttons down for the next frame only.
        /// </summary>
        public static void Press(params string[] buttons) => pressed.UnionWith(buttons);

        public static void Frame()
        {
            frames++;
            var scripts = objects.SelectMany(o => o.Scripts()).ToList();
            scripts.ForEach(Begin);
            Physics();
            foreach (var script in scripts.Where(s => s.enabled))
            {
                Begin(script);
                Call(script, "Update");
            }
            foreach (var r in routines.ToList()) if (frames > r.after && time >= r.until - 1e-6) Step(r);
            foreach (var o in doomed)
            {
                objects.Remove(o);
                routines.RemoveAll(r => r.owner.gameObject == o);
                Log("destroyed " + o.name);
            }
            doomed.Clear();
            pressed.Clear();
            if (levelToLoad != null) Load(levelToLoad);
        }

        static void Begin(MonoBehaviour script)
        {
            if (!script.enabled || script.started) return;
            script.started = true;
            Call(script, "Start");
        }

        /// <summary>
        /// Calls the script's method of that name that takes these arguments, as a coroutine where it
        /// returns one. False when the script has no such method.
        /// </summary>
        internal static bool Call(MonoBehaviour script, string name, params object[] args)
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null);
            if (method == null) return false;
            try
            {
                if (method.Invoke(script, args) is IEnumerator body) Run(script, body);
            }
            catch (TargetInvocationException e)
            {
                Error(script, e.InnerException);
            }
            return true;
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

        /// <summary>
        /// Runs a coroutine to its next yield: a WaitForSeconds resumes it that much game time later,
        /// anything else on the next frame.
        /// </summary>
        static void Step(Routine r)
        {
            routines.Remove(r);
            try
            {
                if (!r.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Error(r.owner, e);
                return;
            }
            r.until = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
            r.after = frames;
            routines.Add(r);
        }

        static void Physics()
        {
            var bodies = objects.Where(o => o.GetComponent<Rigidbody>() != null).ToList();
            foreach (var o in bodies)
            {
                var body = o.GetComponent<Rigidbody>();
                body.velocity.y -= 9.81f * FrameTime;
                var next = o.transform.position + body.velocity * FrameTime;
                // The ground at y = 0 stops a falling body.
                if (next.y < 0 && o.transform.position.y >= 0)
                {
                    next.y = 0;
                    body.velocity.y = 0;
                }
                o.transform.position = next;
            }
            // The bodies are spheres of radius 0.5: each of two that come within 1 unit, after being
            // apart, is told of the other.
            var before = touching;
            touching = new HashSet<(GameObject, GameObject)>();
            for (int i = 0; i < bodies.Count; i++)
            {
                for (int j = i + 1; j < bodies.Count; j++)
                {
                    if ((bodies[i].transform.position - bodies[j].transform.position).magnitude >= 1) continue;
                    touching.Add((bodies[i], bodies[j]));
                    if (before.Contains((bodies[i], bodies[j]))) continue;
                    Touch(bodies[i], bodies[j]);
                    Touch(bodies[j], bodies[i]);
                }
            }
        }

        static void Touch(GameObject o, GameObject other)
        {
            foreach (var script in o.Scripts().ToList()) Call(script, "OnCollisionEnter", new Collision(other));
        }

        internal static void Destroy(GameObject o)
        {
            if (objects.Contains(o)) doomed.Add(o);
        }

        static void Error(MonoBehaviour script, Exception e) =>
            Log($"error in {script.GetType().Name} of {script.gameObject.name}: {e.GetType().Name}: {e.Message}");

        internal static void Log(string line) =>
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[{0:F2}] {1}", time, line));
    }

    public static class Time
    {
        public static float deltaTime => Engine.FrameTime;
    }

    public static class Application
    {
        /// <summary>
        /// The level is loaded at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name) => Engine.levelToLoad = name;
    }

    public static class Input
    {
        public static bool GetButtonDown(string buttonName) => Engine.pressed.Contains(buttonName);
    }
}
