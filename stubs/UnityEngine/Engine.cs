// A stand-in for the Unity engine, not the engine: the host side that runs the scene, its frames, messages,
// 2D physics and scene loads, for the program that does Unity's part (example/) and the tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>The scene's objects, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>The host's builder: makes the named scene's objects when it loads.</summary>
        public static Action<string> SceneBuilder;

        /// <summary>Set by Application.Quit: the host ends its loop.</summary>
        public static bool quit;

        internal static string pendingScene;
        static readonly List<(GameObject obj, float time)> timed = new List<(GameObject, float)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Enters play as Unity does: nothing left of a run before, then the scene loads.</summary>
        public static void Play(string scene)
        {
            objects.Clear();
            timed.Clear();
            touching.Clear();
            pendingScene = null;
            quit = false;
            Time.time = 0;
            Time.timeScale = 1;
            Input.held.Clear();
            Input.last.Clear();
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (assembly != typeof(Engine).Assembly && assembly.GetReferencedAssemblies().All(a => a.Name != "UnityEngine"))
                {
                    continue;
                }
                foreach (Type type in assembly.GetTypes().Where(t => typeof(Component).IsAssignableFrom(t)))
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsLiteral && !field.IsInitOnly)
                        {
                            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                        }
                    }
                }
            }
            Load(scene);
        }

        /// <summary>One frame: physics step, Start and Update, timed destroys, then a requested scene load.</summary>
        public static void Frame()
        {
            Time.deltaTime = Time.step * Time.timeScale;
            Time.time += Time.deltaTime;
            if (Time.deltaTime > 0)
            {
                // FixedUpdate runs once a frame, just before Update, with the frame's delta. Unity
                // instead runs it on its own fixed timestep, zero or more times a frame.
                Pass("FixedUpdate");
                Physics();
            }
            Pass("Update");
            foreach (var (obj, time) in timed.ToArray())
            {
                if (time <= Time.time)
                {
                    Remove(obj);
                }
            }
            timed.RemoveAll(t => t.obj.destroyed);
            Input.last = new HashSet<string>(Input.held.Keys);
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        static void Load(string scene)
        {
            foreach (GameObject obj in objects.ToArray())
            {
                if (!obj.kept)
                {
                    Remove(obj);
                }
            }
            timed.RemoveAll(t => t.obj.destroyed);
            touching.Clear();
            SceneManager.active = scene;
            SceneBuilder(scene);
        }

        static void Pass(string message)
        {
            foreach (GameObject obj in objects.ToArray())
            {
                foreach (Component component in obj.components.ToArray())
                {
                    if (component is MonoBehaviour script && Live(script))
                    {
                        if (!script.started)
                        {
                            script.started = true;
                            Send(script, "Start");
                        }
                        if (Live(script))
                        {
                            Send(script, message);
                        }
                    }
                }
            }
        }

        static bool Live(Behaviour script)
        {
            return script.enabled && script.gameObject.activeSelf && !script.gameObject.destroyed;
        }

        static void Physics()
        {
            foreach (GameObject obj in objects.ToArray())
            {
                Rigidbody2D body = obj.GetComponent<Rigidbody2D>();
                if (body != null && obj.activeSelf)
                {
                    // Bodies move only by their velocity, with no gravity, mass or drag, whereas a
                    // Unity Rigidbody2D falls under gravity by default.
                    obj.transform.position += (Vector3)(body.velocity * Time.deltaTime);
                }
            }
            List<Collider2D> colliders = objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null && c.enabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 d = a.transform.position - b.transform.position;
                    // The overlap test uses axis-aligned boxes of the given size around each
                    // position and ignores rotation and scale. Any two enabled colliders on active
                    // objects trigger each other, whereas Unity needs a Rigidbody2D and a trigger
                    // collider in the pair.
                    if (Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y)
                    {
                        now.Add((a, b));
                    }
                }
            }
            var entered = now.Where(pair => !touching.Contains(pair)).ToList();
            touching = now;
            foreach (var (a, b) in entered)
            {
                Trigger(a.gameObject, b);
                Trigger(b.gameObject, a);
            }
        }

        static void Trigger(GameObject obj, Collider2D other)
        {
            foreach (Component component in obj.components.ToArray())
            {
                if (component is MonoBehaviour script && script.enabled && obj.activeSelf)
                {
                    Send(script, "OnTriggerEnter2D", other);
                }
            }
        }

        internal static void Awake(Component component)
        {
            if (component is Behaviour script && !script.awoken && script.gameObject.activeSelf && !script.gameObject.prefab)
            {
                script.awoken = true;
                Send(script, "Awake");
            }
        }

        /// <summary>Calls a script's message, found by name as Unity finds it, whatever its access.</summary>
        static void Send(Behaviour script, string message, params object[] args)
        {
            var key = (script.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                for (Type type = key.Item1; method == null && type != null; type = type.BaseType)
                {
                    method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[key] = method;
            }
            try
            {
                method?.Invoke(script, args);
            }
            catch (TargetInvocationException e)
            {
                // Unity logs a script's exception and goes on with the frame.
                Console.Error.WriteLine(e.InnerException);
            }
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            if (!original.activeSelf)
            {
                copy.SetActive(false);
            }
            var pairs = new List<(Component from, Component to)>();
            foreach (Component component in original.components.Skip(1))
            {
                Component made = (Component)Activator.CreateInstance(component.GetType());
                made.gameObject = copy;
                copy.list.Add(made);
                pairs.Add((component, made));
            }
            foreach (var (from, to) in pairs)
            {
                for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!field.IsDefined(typeof(NonSerializedAttribute), false))
                        {
                            object value = field.GetValue(from);
                            if (value is GameObject g && g == original)
                            {
                                value = copy;
                            }
                            else if (value is Component c && c.gameObject == original)
                            {
                                value = copy.list[original.list.IndexOf(c)];
                            }
                            field.SetValue(to, value);
                        }
                    }
                }
            }
            foreach (var (_, to) in pairs)
            {
                Awake(to);
            }
            return copy;
        }

        internal static void Destroy(GameObject obj, float t)
        {
            if (t <= 0)
            {
                Remove(obj);
            }
            else
            {
                timed.Add((obj, Time.time + t));
            }
        }

        static void Remove(GameObject obj)
        {
            // The object leaves the scene at once, whereas Unity delays destruction until after
            // the current Update loop.
            obj.destroyed = true;
            objects.Remove(obj);
        }
    }
}
