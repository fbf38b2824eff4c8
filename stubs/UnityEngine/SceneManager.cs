// Stand-in for the Unity engine: the build list of scenes and the frame loop. The host registers
// each build index with a builder that creates that scene's objects, and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly List<Tuple<MonoBehaviour, string, double>> invokes = new List<Tuple<MonoBehaviour, string, double>>();
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        internal static int pending = -1;
        static double clock;

        /// <summary>Set by Application.Quit: the host loop stops.</summary>
        public static bool quit;

        public static void AddScene(int buildIndex, string name, Action build)
        {
            scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
        }

        /// <summary>Empties the world: no objects, scenes, timers or keys, and PlayerPrefs read afresh.</summary>
        public static void Reset()
        {
            GameObject.all.Clear();
            scenes.Clear();
            invokes.Clear();
            destroying.Clear();
            pending = -1;
            clock = 0;
            quit = false;
            Time.timeScale = 1;
            AudioListener.pause = false;
            Input.keys.Clear();
            PlayerPrefs.data = null;
        }

        /// <summary>One frame of that many seconds: pending scene load, Starts, Updates, due Invokes,
        /// then the Destroys asked for during the frame.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            if (pending >= 0) Load();
            var objects = GameObject.all.ToArray();
            foreach (var c in Live(objects))
                if (!c.started)
                {
                    c.started = true;
                    Call(c, "Start");
                }
            foreach (var c in Live(objects))
                if (c.started) Call(c, "Update");
            foreach (var due in invokes.Where(i => i.Item3 <= clock).OrderBy(i => i.Item3).ToList())
            {
                invokes.Remove(due);
                if (!due.Item1.gameObject.destroyed) Call(due.Item1, due.Item2);
            }
            foreach (var g in destroying.ToArray()) Remove(g);
            destroying.Clear();
        }

        static IEnumerable<Component> Live(GameObject[] objects)
        {
            foreach (var g in objects)
                foreach (var c in g.components.ToArray())
                    if (!g.destroyed && g.activeInHierarchy && (!(c is Behaviour b) || b.enabled))
                        yield return c;
        }

        static void Load()
        {
            var index = pending;
            pending = -1;
            foreach (var g in GameObject.all.ToArray())
                if (g.transform.parent == null && !g.keep) Remove(g);
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].Key;
            scenes[index].Value();
        }

        static void Remove(GameObject g)
        {
            g.destroyed = true;
            GameObject.all.Remove(g);
            g.transform.parent?.children.Remove(g.transform);
            g.transform.parentT = null;
            foreach (var child in g.transform.children.ToArray())
                Remove(child.gameObject);
        }

        internal static void Invoke(MonoBehaviour target, string methodName, float time)
        {
            invokes.Add(Tuple.Create(target, methodName, clock + time));
        }

        /// <summary>Calls a message method by name, as the engine does; a script's exception is
        /// printed and the frame goes on.</summary>
        internal static void Call(Component c, string methodName)
        {
            var key = Tuple.Create(c.GetType(), methodName);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                method?.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }
}
