// Stand-in for the Unity player (Unity is not on these machines): the host side that the example
// and the tests drive. It runs frames over the objects that they built, keeps prefabs out of the
// scene, and tells what the scripts asked of the host (a scene load, a quit) and what they threw.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        // Each frame is one fixed step of scaled time.
        public const float frameStep = 0.02f;

        // The scene that the last completed load asked for, by name or build index.
        public static string scene;
        public static bool quitAsked;
        // Exceptions that scripts threw, written to standard error as Unity logs them.
        public static readonly List<Exception> errors = new List<Exception>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        // The scene's objects, for the host to look over.
        public static IReadOnlyList<GameObject> sceneObjects => objects;
        internal static float time;
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float wait)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static readonly List<(Object obj, float wait)> removals = new List<(Object, float)>();
        static AsyncOperation loading;
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        // A fresh start: no objects, time running, default physics and no saved settings.
        public static void NewScene()
        {
            Clear();
            errors.Clear();
            scene = null;
            quitAsked = false;
            Time.timeScale = 1f;
            time = 0f;
            Physics2D.Reset();
            PlayerPrefs.values.Clear();
        }

        // Takes the object and its children out of the scene, to be copied by Instantiate.
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (var child in prefab.transform.children)
                Prefab(child.gameObject);
            return prefab;
        }

        public static void Run(float seconds)
        {
            for (float t = 0f; t < seconds - frameStep / 2f; t += frameStep)
                Frame();
        }

        public static void Frame()
        {
            // Awake waits for the next frame here, so a script added by AddComponent or copied by
            // Instantiate gets it only when Frame runs. Unity calls Awake during those calls on an
            // active object.
            var fresh = Scripts().Where(s => !s.awoken).ToList();
            foreach (var s in fresh)
            {
                s.awoken = true;
                Call(s, "Awake");
            }
            foreach (var s in Scripts().Where(s => s.awoken && s.enabled && !s.started))
            {
                s.started = true;
                Call(s, "Start");
            }
            if (Time.timeScale > 0f)
            {
                // FixedUpdate runs exactly once per frame here. Unity runs it once for each whole
                // fixed step that has passed, possibly none or several in one frame.
                foreach (var s in Scripts())
                    if (s.started && s.enabled && s.gameObject.activeInHierarchy)
                        Call(s, "FixedUpdate");
                Physics2D.Step(Time.deltaTime);
            }
            foreach (var s in Scripts())
                if (s && s.started && s.enabled && s.gameObject.activeInHierarchy)
                    Call(s, "Update");
            StepRoutines();
            CheckVisibility();
            time += Time.deltaTime;
            EndOfFrame();
        }

        static List<MonoBehaviour> Scripts() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        // A message reaches private and inherited methods alike.
        internal static MethodInfo Message(Type type, string name)
        {
            if (!messages.TryGetValue((type, name), out var method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
                messages[(type, name)] = method;
            }
            return method;
        }

        static void Call(MonoBehaviour script, string name, params object[] args)
        {
            var method = Message(script.GetType(), name);
            try
            {
                method?.Invoke(script, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Log(e.InnerException);
            }
        }

        static void Log(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine(e);
        }

        internal static void Send(GameObject target, string name, object arg)
        {
            if (target && target.activeInHierarchy)
                foreach (var s in target.components.OfType<MonoBehaviour>().ToList())
                    Call(s, name, arg);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var step = Advance((owner, routine, 0f));
            if (step.HasValue)
                routines.Add(step.Value);
        }

        // Runs the routine to its next yield: null waits a frame, WaitForSeconds that much scaled time.
        static (MonoBehaviour, IEnumerator, float)? Advance((MonoBehaviour owner, IEnumerator routine, float wait) r)
        {
            try
            {
                if (!r.routine.MoveNext())
                    return null;
            }
            catch (Exception e)
            {
                Log(e);
                return null;
            }
            // Only WaitForSeconds waits longer here. Any other yielded value, such as an
            // AsyncOperation or another IEnumerator, waits one frame, while Unity waits until the
            // operation or nested routine finishes.
            return (r.owner, r.routine, r.routine.Current is WaitForSeconds w ? w.seconds : 0f);
        }

        static void StepRoutines()
        {
            foreach (var r in routines.ToList())
            {
                int i = routines.IndexOf(r);
                if (!r.owner || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.RemoveAt(i);
                    continue;
                }
                var waited = (r.owner, r.routine, r.wait - Time.deltaTime);
                var next = waited.Item3 <= 0f ? Advance(waited) : waited;
                if (next.HasValue)
                    routines[i] = next.Value;
                else
                    routines.RemoveAt(i);
            }
        }

        // OnBecameInvisible for a renderer that has just left the main camera's view.
        static void CheckVisibility()
        {
            var camera = Camera.main;
            foreach (var renderer in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Renderer>()).ToList())
            {
                // Only the main camera and the object's position count here. Unity tests the
                // renderer's bounds against every camera, the editor's too.
                Vector3 v = camera ? camera.WorldToViewportPoint(renderer.transform.position) : Vector3.zero;
                bool seen = camera && renderer.enabled && v.x >= 0f && v.x <= 1f && v.y >= 0f && v.y <= 1f;
                if (renderer.seen && !seen)
                    Send(renderer.gameObject, "OnBecameInvisible", null);
                renderer.seen = seen;
            }
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            if (!original)
                throw new ArgumentException("The Object you want to instantiate is null.");
            var copies = new Dictionary<Object, Object>();
            var root = Copy(original, null, copies);
            // References inside the copied object lead to the copies, as in Unity.
            foreach (var component in copies.Values.OfType<Component>())
                for (Type t = component.GetType(); t != null; t = t.BaseType)
                    foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object o && copies.TryGetValue(o, out var copy))
                            field.SetValue(component, copy);
            root.transform.position = position;
            root.transform.rotation = rotation;
            return root;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var g = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            g.SetActive(original.activeSelf);
            Transform from = original.transform, to = g.transform;
            to.parent = parent;
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            copies[original] = g;
            copies[from] = to;
            foreach (var component in original.components.Where(c => c != from))
            {
                var copy = (Component)component.Copy();
                copy.gameObject = g;
                g.components.Add(copy);
                copies[component] = copy;
            }
            foreach (var child in from.children)
                Copy(child.gameObject, to, copies);
            return g;
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj)
                removals.Add((obj, t));
        }

        internal static void Load(AsyncOperation operation) => loading = operation;

        // Due removals, then the scene load, which completes a few frames after it was asked for.
        static void EndOfFrame()
        {
            for (int i = 0; i < removals.Count; i++)
                removals[i] = (removals[i].obj, removals[i].wait - Time.deltaTime);
            var due = removals.Where(r => r.wait <= 1e-4f).ToList();
            removals.RemoveAll(r => r.wait <= 1e-4f);
            foreach (var r in due)
                Remove(r.obj);
            if (loading == null)
                return;
            if (loading.progress < 0.9f)
            {
                // Progress rises by a fixed 0.3 per frame here, while in Unity it follows the real
                // loading.
                loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                return;
            }
            loading.isDone = true;
            scene = loading.scene;
            Clear();
        }

        static void Clear()
        {
            foreach (var g in objects.ToList())
                Remove(g);
            routines.Clear();
            removals.Clear();
            loading = null;
        }

        /// <summary>
        /// Removal sends no OnDisable or OnDestroy here, unlike Unity, which sends them to the
        /// destroyed scripts.
        /// </summary>
        static void Remove(Object obj)
        {
            if (!obj)
                return;
            if (obj is Component c)
                c.gameObject.components.Remove(c);
            else
            {
                var g = (GameObject)obj;
                foreach (var child in g.transform.children.ToList())
                    Remove(child.gameObject);
                g.transform.parent?.children.Remove(g.transform);
                foreach (var component in g.components)
                    component.destroyed = true;
                objects.Remove(g);
            }
            obj.destroyed = true;
        }
    }
}
