// Stand-in for the Unity engine: time, application, saved preferences, input, physics, animation
// and the other engine services that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>The frame's step times timeScale.</summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        /// <summary>Takes effect before the next frame.</summary>
        public static void LoadLevel(int index)
        {
            SceneManager.pending = index;
        }

        public static void Quit()
        {
            foreach (var g in GameObject.all.ToArray())
                g.SendMessage("OnApplicationQuit");
            PlayerPrefs.Save();
            SceneManager.quit = true;
        }

        /// <summary>Stands in for the browser and the store: prints the address.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("Opening " + url);
        }
    }

    /// <summary>key=value lines in the file named by PLAYERPREFS_FILE, else playerprefs.txt in the
    /// working folder; read on first use, written by Save.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> data;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; }
        }

        static Dictionary<string, string> Data
        {
            get
            {
                if (data == null)
                {
                    data = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                        foreach (var line in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
                            data[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
                return data;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Data.TryGetValue(key, out var value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Data.TryGetValue(key, out var value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Data[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            Data[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Data.Select(p => p.Key + "=" + p.Value));
        }
    }

    /// <summary>
    /// Only Escape is defined, whereas Unity's KeyCode has a member for every key and button.
    /// </summary>
    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        /// <summary>For the host: holds or releases a key.</summary>
        public static void SetKey(KeyCode key, bool held)
        {
            if (held) keys.Add(key);
            else keys.Remove(key);
        }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static int Max(int a, int b)
        {
            return Math.Max(a, b);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public class Sprite : Object
    {
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> parameters = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
        }

        public int GetInteger(string name)
        {
            return parameters.TryGetValue(name, out var value) ? value : 0;
        }
    }

    public class Collider : Behaviour
    {
    }

    public class BoxCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
        /// <summary>Moves by speed times deltaTime over the ground (x and z).</summary>
        public bool SimpleMove(Vector3 speed)
        {
            // Unlike Unity's SimpleMove, no gravity is applied and no collider stops the move, and
            // the result is whether the controller is enabled, not whether it is grounded.
            if (enabled) transform.position = transform.position + new Vector3(speed.x, 0, speed.z) * Time.deltaTime;
            return enabled;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled collider on an active object that the ray crosses, each taken
        /// as a sphere of radius 1 round its object's position.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            var ray = direction * (1 / direction.magnitude);
            var nearest = float.MaxValue;
            foreach (var collider in Object.FindObjectsOfType<Collider>().Where(c => c.enabled))
            {
                var toCentre = collider.transform.position - origin;
                var along = toCentre.x * ray.x + toCentre.y * ray.y + toCentre.z * ray.z;
                var across = toCentre.magnitude * toCentre.magnitude - along * along;
                if (along < 0 || across > 1) continue;
                var entry = along - (float)Math.Sqrt(1 - across);
                if (entry < nearest)
                {
                    nearest = entry;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
