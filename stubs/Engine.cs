/*
 * Stand-in for the Unity engine's player loop: the handles the host uses to play Unity's part
 * (register and load a scene, run a frame, see the scene's objects), and the frame itself:
 * Awake, Start, FixedUpdate every 0.02 s and Update, timers for Invoke, coroutines and delayed
 * Destroy on scaled time, plain 2D physics with box triggers, and scene replacement at the end of
 * the frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CnControls;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string nextScene;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static bool loading;
        static float fixedTime;

        public static string sceneName { get; private set; }

        /** True from a scene load until its first frame has run; Unity draws a scene after that frame. */
        public static bool sceneStarting { get; private set; }

        /** The objects of the loaded scene, prefab templates included, in the order they were made. */
        public static IReadOnlyList<GameObject> Objects
        {
            get { return objects; }
        }

        /** Registers a scene by name; build makes its objects, as Unity's scene file would. */
        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /** Replaces the scene at once and runs Awake on its active objects. */
        public static void LoadScene(string name)
        {
            foreach (GameObject obj in objects)
            {
                obj.destroyed = true;
            }
            objects.Clear();
            timers.Clear();
            ignored.Clear();
            touching.Clear();
            CnInputManager.Reset();
            sceneName = name;
            sceneStarting = true;
            loading = true;
            scenes[name]();
            loading = false;
            foreach (GameObject obj in objects.ToArray())
            {
                Awaken(obj);
            }
        }

        /** Runs one frame of 1/60 s. */
        public static void Frame()
        {
            sceneStarting = false;
            List<MonoBehaviour> scripts = StartActive();
            // As in Unity, FixedUpdate runs once for each 0.02 s of scaled time, before Update.
            for (fixedTime += Time.deltaTime; fixedTime > 0.0199f; fixedTime -= 0.02f)
            {
                CallActive(scripts, "FixedUpdate");
            }
            CallActive(scripts, "Update");
            CnInputManager.EndFrame();
            // Objects made in this frame start before the physics step, as Unity starts them
            // before its next one.
            StartActive();
            if (Time.deltaTime > 0f)
            {
                Physics();
            }
            foreach (Timer timer in timers.ToArray())
            {
                if (timer.owner != null && !timer.owner.gameObject)
                {
                    timers.Remove(timer);
                }
                else if (timer.left > 0.0001f)
                {
                    timer.left -= Time.deltaTime;
                }
                else
                {
                    timers.Remove(timer);
                    timer.action();
                }
            }
            if (nextScene != null)
            {
                string name = nextScene;
                nextScene = null;
                LoadScene(name);
            }
        }

        /** Runs Start on the active scripts that have not had it yet; returns all active scripts. */
        static List<MonoBehaviour> StartActive()
        {
            List<MonoBehaviour> scripts = new List<MonoBehaviour>();
            foreach (GameObject obj in objects)
            {
                if (obj.activeInHierarchy)
                {
                    scripts.AddRange(obj.components.OfType<MonoBehaviour>());
                }
            }
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    Call(script, "Start", null);
                }
            }
            return scripts;
        }

        static void CallActive(List<MonoBehaviour> scripts, string methodName)
        {
            foreach (MonoBehaviour script in scripts)
            {
                if (script.gameObject.activeInHierarchy)
                {
                    Call(script, methodName, null);
                }
            }
        }

        internal static void After(MonoBehaviour owner, float time, Action action)
        {
            timers.Add(new Timer { owner = owner, left = time, action = action });
        }

        internal static void Ignore(Collider2D a, Collider2D b)
        {
            ignored.Add((a, b));
            ignored.Add((b, a));
        }

        /** Awake, once, for the scripts of an object and its children that are now active. */
        internal static void Awaken(GameObject obj)
        {
            if (loading || !obj.activeInHierarchy)
            {
                return;
            }
            foreach (Component component in obj.components.ToArray())
            {
                if (component is MonoBehaviour script && !script.awoken)
                {
                    script.awoken = true;
                    Call(script, "Awake", null);
                }
            }
            foreach (Transform child in obj.transform.children.ToArray())
            {
                Awaken(child.gameObject);
            }
        }

        /** Calls a script's method by name, whatever its access; an error is logged, as Unity does. */
        internal static bool Call(MonoBehaviour script, string methodName, object value)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        internal static void Remove(GameObject obj)
        {
            if (!obj)
            {
                return;
            }
            obj.destroyed = true;
            objects.Remove(obj);
            foreach (Transform child in obj.transform.children)
            {
                Remove(child.gameObject);
            }
        }

        /** Copies an object tree inactive; references into the tree point to the copy's own parts. */
        internal static GameObject Copy(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, copies);
            copy.SetActive(false);
            foreach (Object part in copies.Values)
            {
                if (!(part is Component) || part is Transform)
                {
                    continue;
                }
                for (Type type = part.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(part);
                        if (value is Object[] array)
                        {
                            array = (Object[])array.Clone();
                            for (int i = 0; i < array.Length; i++)
                            {
                                array[i] = array[i] != null && copies.ContainsKey(array[i]) ? copies[array[i]] : array[i];
                            }
                            field.SetValue(part, array);
                        }
                        else if (value is Object reference && copies.ContainsKey(reference))
                        {
                            field.SetValue(part, copies[reference]);
                        }
                    }
                }
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            if (parent != null)
            {
                copy.transform.parent = parent;
            }
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            foreach (Component component in original.components)
            {
                if (!(component is Transform))
                {
                    copies[component] = component.CopyTo(copy);
                    copy.components.Add((Component)copies[component]);
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform, copies);
            }
            return copy;
        }

        /** Moves bodies by their velocity, then sends trigger messages to both sides of each overlap. */
        static void Physics()
        {
            List<BoxCollider2D> boxes = new List<BoxCollider2D>();
            foreach (GameObject obj in objects)
            {
                if (obj.activeInHierarchy)
                {
                    Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
                    if (body != null)
                    {
                        obj.transform.position = obj.transform.position + (Vector3)(body.velocity * Time.deltaTime);
                    }
                    boxes.AddRange(obj.components.OfType<BoxCollider2D>());
                }
            }
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    (Collider2D, Collider2D) pair = (boxes[i], boxes[j]);
                    if (boxes[i].Overlaps(boxes[j]) && !ignored.Contains(pair))
                    {
                        now.Add(pair);
                        string message = touching.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                        boxes[i].gameObject.SendMessage(message, boxes[j], SendMessageOptions.DontRequireReceiver);
                        boxes[j].gameObject.SendMessage(message, boxes[i], SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
            touching = now;
        }

        class Timer
        {
            public MonoBehaviour owner;
            public float left;
            public Action action;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /** The scene is replaced at the end of the frame. */
        public static void LoadScene(string sceneName)
        {
            Engine.nextScene = sceneName;
        }
    }
}
