/*
 * Stand-in for the rest of the Unity engine that the game's scripts call: 2D bodies and box
 * colliders, audio (no sound is made), the camera, screen, time, log, saved preferences and the
 * application.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /** A body moved by its velocity each frame; no gravity, drag or solid contact. */
    public class Rigidbody2D : Component
    {
        internal Vector2 velocity;

        /** Adds force times the fixed step of 0.02 s over a mass of 1 to the velocity. */
        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * 0.02f;
        }
    }

    public class Collider2D : Component
    {
    }

    /** An axis-aligned box about its object's place; every overlap is a trigger. */
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 offset = transform.position - other.transform.position;
            return Math.Abs(offset.x) < (size.x + other.size.x) / 2f && Math.Abs(offset.y) < (size.y + other.size.y) / 2f;
        }
    }

    public static class Physics2D
    {
        /** The two colliders no longer trigger each other while this scene lasts. */
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            Engine.Ignore(collider1, collider2);
        }
    }

    /** Makes no sound here; remembers whether it is muted, and that it plays until its object goes. */
    public class AudioSource : Component
    {
        public bool mute;
        public AudioClip clip;
        bool played;

        public bool isPlaying
        {
            get { return played && gameObject; }
        }

        public void Play()
        {
            played = true;
        }

        /** Plays the clip from a new object at the place, which goes when the clip ends. */
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            GameObject oneShot = new GameObject("One shot audio");
            oneShot.transform.position = position;
            AudioSource source = oneShot.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            Object.Destroy(oneShot, clip.length);
        }
    }

    /** A sound with no samples; the host gives its length, as an imported sound file would. */
    public class AudioClip : Object
    {
        public float length;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                GameObject camera = Engine.objects.Find(obj => obj.activeInHierarchy && obj.GetComponent<Camera>() != null);
                return camera == null ? null : camera.GetComponent<Camera>();
            }
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 960;

        public static int height { get; private set; } = 540;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    /** Frames are 1/60 s; deltaTime is that times timeScale. */
    public static class Time
    {
        public static float timeScale = 1f;

        public static float deltaTime
        {
            get { return timeScale / 60f; }
        }
    }

    /** The log goes to standard error, as Unity's log does. */
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }
    }

    /** Saved in a small file beside the program, so values survive a restart. */
    public static class PlayerPrefs
    {
        static readonly string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            int value;
            return Read().TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Read();
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(path, lines);
        }

        public static void DeleteAll()
        {
            File.Delete(path);
        }

        static Dictionary<string, int> Read()
        {
            Dictionary<string, int> values = new Dictionary<string, int>();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split('=');
                    values[parts[0]] = int.Parse(parts[1]);
                }
            }
            return values;
        }
    }

    public static class Application
    {
        /** Raised by Quit; the host ends on it. */
        public static event Action quitting;

        public static string persistentDataPath
        {
            get { return AppContext.BaseDirectory; }
        }

        public static void Quit()
        {
            if (quitting != null)
            {
                quitting();
            }
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }
}
