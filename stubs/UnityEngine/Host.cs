// Stand-in for the Unity engine: the frame loop that calls the scripts by name, and a small host side
// (not engine API) with which the example and the tests load scenes, run frames and feed input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>Unscaled length of one frame.</summary>
        public const float FrameSeconds = 1f / 60;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static int sceneIndex;
        internal static int? pendingLoad;
        internal static double time;
        internal static float deltaTime;

        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        private static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        /// <summary>Whether Application.Quit was called.</summary>
        public static bool QuitCalled { get; internal set; }

        /// <summary>The active objects of the loaded scene and those kept from earlier ones, in the order made.</summary>
        public static IReadOnlyList<GameObject> Objects => objects.Where(o => o.Live).ToList();

        /// <summary>The build list: each scene's name and the code that builds it, by build index.</summary>
        public static void SetBuildList(params (string name, Action build)[] list)
        {
            scenes.Clear();
            scenes.AddRange(list);
        }

        /// <summary>Starts the game afresh with the named scene loaded.</summary>
        public static void Start(string sceneName)
        {
            foreach (GameObject o in objects) o.destroyed = true;
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            contacts.Clear();
            pressed.Clear();
            axes.Clear();
            time = 0;
            Time.timeScale = 1;
            QuitCalled = false;
            SceneManager.LoadScene(sceneName);
            Load();
        }

        /// <summary>A GameObject outside every scene, such as a prefab for Instantiate: not updated, found or unloaded.</summary>
        public static GameObject Asset(string name)
        {
            GameObject asset = new GameObject(name) { asset = true };
            objects.Remove(asset);
            return asset;
        }

        /// <summary>Holds the key down during the next frame.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        /// <summary>Holds an axis at a value until it is set again.</summary>
        public static void SetAxis(string axis, float value) => axes[axis] = value;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameSeconds); i > 0; i--) Frame();
        }

        /// <summary>
        /// One frame: Start for new scripts, FixedUpdate and the physics step (unless time is stopped),
        /// Update, due Invokes and coroutines, LateUpdate, then Destroys and a scene load.
        /// </summary>
        public static void Frame()
        {
            down.UnionWith(pressed);
            pressed.Clear();
            deltaTime = FrameSeconds * Time.timeScale;
            time += deltaTime;
            StartScripts();
            if (Time.timeScale > 0)
            {
                Send("FixedUpdate");
                PhysicsStep();
                StartScripts();
            }
            Send("Update");
            foreach (var invoke in invokes.Where(i => i.at <= time + 1e-6).ToList())
            {
                invokes.Remove(invoke);
                if (invoke.owner.gameObject.Live) Call(invoke.owner, invoke.method);
            }
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (coroutine.owner.gameObject.Live && coroutine.resumeAt > time + 1e-6) continue;
                coroutines.Remove(coroutine);
                if (coroutine.owner.gameObject.Live) Step(coroutine);
            }
            Send("LateUpdate");
            foreach (var destroy in destroys.Where(d => d.at <= time + 1e-6).ToList())
            {
                destroys.Remove(destroy);
                Remove(destroy.target);
            }
            if (pendingLoad != null) Load();
            down.Clear();
        }

        internal static IEnumerable<BoxCollider2D> Colliders() =>
            Objects.SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(c => c.enabled);

        internal static void Destroy(Object target, float seconds)
        {
            if (target is not null) destroys.Add((target, time + seconds));
        }

        /// <summary>Runs a coroutine up to its next yield and schedules the rest.</summary>
        internal static void Step(Coroutine coroutine)
        {
            try
            {
                if (!coroutine.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(e, coroutine.owner, "coroutine");
                return;
            }
            coroutine.resumeAt = time + (coroutine.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            coroutines.Add(coroutine);
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component component in original.components)
                if (component is not Transform) copy.components.Add(component.CloneFor(copy));
            foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }

        private static List<MonoBehaviour> Scripts() =>
            Objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        private static void StartScripts()
        {
            foreach (MonoBehaviour script in Scripts())
            {
                if (script.started || !script.enabled || !script.gameObject.Live) continue;
                script.started = true;
                Call(script, "Start");
            }
        }

        private static void Send(string method)
        {
            foreach (MonoBehaviour script in Scripts())
                if (script.started && script.enabled && script.gameObject.Live) Call(script, method);
        }

        /// <summary>
        /// Moves bodies by their velocity, then tells the scripts of both objects of each overlapping pair
        /// (one a trigger, one with a body) OnTriggerEnter2D on the first step and OnTriggerStay2D after,
        /// and OnTriggerExit2D on the first step that they no longer touch.
        /// </summary>
        private static void PhysicsStep()
        {
            foreach (GameObject o in Objects)
            {
                Rigidbody2D body = o.GetComponent<Rigidbody2D>();
                if (body != null) o.transform.position += (Vector3)(body.velocity * deltaTime);
            }
            List<BoxCollider2D> boxes = Colliders().ToList();
            var touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider2D a = boxes[i], b = boxes[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null) continue;
                    if (!a.Overlaps(b)) continue;
                    string message = contacts.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                    touching.Add((a, b));
                    Tell(a, b, message);
                }
            }
            foreach ((BoxCollider2D a, BoxCollider2D b) in contacts.Except(touching)) Tell(a, b, "OnTriggerExit2D");
            contacts = touching;
        }

        /// <summary>Sends a contact message to the scripts of each of the two objects that is still live.</summary>
        private static void Tell(BoxCollider2D a, BoxCollider2D b, string message)
        {
            if (a.gameObject.Live)
                foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(script, message, b);
            if (b.gameObject.Live)
                foreach (MonoBehaviour script in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(script, message, a);
        }

        /// <summary>Ends the loaded scene, keeping objects marked by DontDestroyOnLoad, and builds the pending one.</summary>
        private static void Load()
        {
            int index = pendingLoad.Value;
            pendingLoad = null;
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToList()) Remove(o);
            sceneIndex = index;
            scenes[index].build();
            foreach (GameObject o in objects.Where(o => o.Live && o.Root.kept).ToList())
                foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList()) Call(script, "OnLevelWasLoaded", index);
        }

        private static void Remove(Object target)
        {
            if (target.destroyed) return;
            target.destroyed = true;
            if (target is Component component)
            {
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject o = (GameObject)target;
            objects.Remove(o);
            foreach (Component c in o.components) c.destroyed = true;
            Transform parent = o.transform.parent;
            if (parent != null && !parent.gameObject.destroyed) parent.children.Remove(o.transform);
            foreach (Transform child in o.transform.children.ToList()) Remove(child.gameObject);
        }

        /// <summary>Calls a script's method by name, private ones too; an exception is printed and the frame goes on.</summary>
        private static void Call(MonoBehaviour script, string method, params object[] args)
        {
            Type type = script.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
                methods[(type, method)] = info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info == null) return;
            try
            {
                info.Invoke(script, info.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, script, method);
            }
        }

        private static void Report(Exception e, MonoBehaviour script, string where) =>
            Console.WriteLine($"{e.GetType().Name}: {e.Message} ({script.GetType().Name}.{where})");
    }
}
