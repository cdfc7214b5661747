// Stand-in for the engine's player loop: lifecycle messages by reflection, the 60-frames-a-second
// frame loop, plain 2D physics, and the host's hooks (taps, contacts, app pause, scene start).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static event Action onUpdate;
        internal static event Action<float> onTweens;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static int building;

        /// <summary>Starts the game: scene 0, then the [RuntimeInitializeOnLoadMethod] methods.</summary>
        public static void Boot(params Assembly[] game)
        {
            DG.Tweening.DOTween.active.Clear();
            PlayerPrefs.Reload();
            SceneManagement.SceneManager.LoadScene(0);
            SceneManagement.SceneManager.ProcessLoad();
            foreach (var method in game.SelectMany(a => a.GetTypes()).SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() != null))
                method.Invoke(null, null);
        }

        /// <summary>Builds objects without lifecycle calls; Awake and OnEnable follow when it ends.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { building--; }
            foreach (var go in objects.Where(o => o.transform.parent == null).ToList()) Activate(go);
        }

        /// <summary>Marks an object and its children as a prefab: never run, only cloned.</summary>
        public static GameObject Prefab(GameObject root)
        {
            foreach (var go in Tree(root)) { go.isAsset = true; objects.Remove(go); }
            return root;
        }

        /// <summary>
        /// Inactive objects are found too, unlike Unity's GameObject.Find, which returns only
        /// active ones.
        /// </summary>
        public static GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name && !o.destroyed);

        public static void Run(float seconds)
        {
            for (int i = 0, n = Math.Max(1, (int)Math.Round(seconds * 60)); i < n; i++) Step();
        }

        public static void Step()
        {
            Time.frameCount++;
            foreach (var mb in Live()) if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
            foreach (var body in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
                body.Step(Time.deltaTime);
            foreach (var mb in Live()) if (mb.started && Runs(mb)) Call(mb, "Update");
            onUpdate?.Invoke();
            RunCoroutines(false);
            onTweens?.Invoke(Time.deltaTime);
            foreach (var mb in Live()) if (mb.started && Runs(mb)) Call(mb, "LateUpdate");
            RunCoroutines(true);
            foreach (var obj in destroyQueue.ToList()) DestroyNow(obj);
            destroyQueue.Clear();
            SceneManagement.SceneManager.ProcessLoad();
        }

        /// <summary>A touch on the object: pointer down, up and click, unless nothing can take it.</summary>
        public static bool Tap(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            var graphic = go.GetComponent<UI.Graphic>();
            if (graphic != null && !graphic.raycastTarget) return false;
            if (go.components.OfType<ICanvasRaycastFilter>().Any(f => !f.IsRaycastLocationValid(Vector2.zero, Camera.main))) return false;
            var data = new EventSystems.PointerEventData();
            // Only handlers on the tapped object itself get the events; Unity's event system
            // passes them up to the nearest parent that has a handler.
            foreach (var handler in Handlers<EventSystems.IPointerDownHandler>(go)) Safely(() => handler.OnPointerDown(data));
            foreach (var handler in Handlers<EventSystems.IPointerUpHandler>(go)) Safely(() => handler.OnPointerUp(data));
            foreach (var handler in Handlers<EventSystems.IPointerClickHandler>(go)) Safely(() => handler.OnPointerClick(data));
            return true;
        }

        public static void Collide(GameObject a, GameObject b)
        {
            Send(a, "OnCollisionEnter2D", new Collision2D(b));
            Send(b, "OnCollisionEnter2D", new Collision2D(a));
        }

        public static void Trigger(GameObject a, GameObject b, bool enter)
        {
            var method = enter ? "OnTriggerEnter2D" : "OnTriggerExit2D";
            Send(a, method, b.GetComponent<Collider2D>());
            Send(b, method, a.GetComponent<Collider2D>());
        }

        public static void ApplicationPause(bool paused)
        {
            foreach (var mb in Live()) if (Runs(mb)) Call(mb, "OnApplicationPause", paused);
        }

        static IEnumerable<T> Handlers<T>(GameObject go) =>
            go.components.OfType<T>().Where(c => !(c is Behaviour b) || b.enabled).ToList();

        static void Send(GameObject go, string method, object arg)
        {
            if (!go.activeInHierarchy) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToList()) if (mb.awoken) Call(mb, method, arg);
        }

        static List<MonoBehaviour> Live() =>
            objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.enableCalled && mb.owner.activeInHierarchy;

        internal static IEnumerable<GameObject> Tree(GameObject root) =>
            new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

        internal static Component Create(Type type, GameObject owner)
        {
            var component = (Component)Activator.CreateInstance(type, true);
            component.owner = owner;
            return component;
        }

        internal static void Activate(GameObject root)
        {
            if (building > 0 || root.isAsset || !root.activeInHierarchy) return;
            foreach (var go in Tree(root).Where(g => g.activeInHierarchy).ToList())
                foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
                    if (mb.enabled && !mb.enableCalled && go.activeInHierarchy) Enable(mb);
                }
        }

        internal static void Deactivate(GameObject root)
        {
            foreach (var mb in Tree(root).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                foreach (var c in coroutines.Where(c => c.owner == mb)) c.done = true;
                if (mb.enableCalled) Disable(mb);
            }
        }

        internal static void Enable(MonoBehaviour mb) { mb.enableCalled = true; Call(mb, "OnEnable"); }
        internal static void Disable(MonoBehaviour mb) { mb.enableCalled = false; Call(mb, "OnDisable"); }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject root)
            {
                Deactivate(root);
                foreach (var go in Tree(root).ToList())
                {
                    foreach (var c in go.components.ToList()) Finish(c);
                    go.disposables.ForEach(d => d.Dispose());
                    go.destroyed = true;
                    objects.Remove(go);
                }
                root.transform.parentTransform?.children.Remove(root.transform);
            }
            else if (obj is Component component)
            {
                if (component is MonoBehaviour mb && mb.enableCalled) Disable(mb);
                Finish(component);
                component.owner.components.Remove(component);
            }
        }

        static void Finish(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken) Call(mb, "OnDestroy");
            c.destroyed = true;
        }

        internal static void Unload()
        {
            // Every root object is destroyed, with no exception for objects that Unity would keep
            // through DontDestroyOnLoad.
            foreach (var go in objects.Where(o => o.transform.parent == null).ToList()) DestroyNow(go);
            coroutines.Clear();
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToList())
            {
                if (c.done || c.owner.destroyed) { c.done = true; continue; }
                if (c.atEndOfFrame != endOfFrame) continue;
                if (!endOfFrame && (c.frame >= Time.frameCount || Time.frameCount / 60.0 < c.resumeAt - 1e-6)) continue;
                c.Advance();
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void Call(MonoBehaviour mb, string name, params object[] args)
        {
            var key = (mb.GetType(), name + args.Length);
            if (!methods.TryGetValue(key, out var method))
            {
                for (var t = mb.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                methods[key] = method;
            }
            if (method == null) return;
            try { method.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Safely(Action action)
        {
            try { action?.Invoke(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>A separate copy of the object with its children and components; references
        /// inside the copied tree point at the copies, as the engine's Instantiate does.</summary>
        internal static GameObject Clone(GameObject original, bool activate = true)
        {
            var map = new Dictionary<Object, Object>();
            var copy = CloneTree(original, map);
            foreach (var component in map.Values.OfType<Component>())
                for (var t = component.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object value && map.TryGetValue(value, out var replacement))
                            field.SetValue(component, replacement);
            if (activate) Activate(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            building++;
            var go = new GameObject(source.name) { tag = source.tag };
            building--;
            go.SetActiveRaw(source.activeSelf);
            map[source] = go;
            go.components.Clear();
            foreach (var component in source.components)
            {
                var copy = (Component)component.MemberwiseCloneComponent();
                copy.owner = go;
                copy.awoken = copy.started = copy.enableCalled = false;
                if (copy is Transform tr) { tr.children = new List<Transform>(); tr.parentTransform = null; }
                go.components.Add(copy);
                map[component] = copy;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentTransform = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }
    }

    public sealed class Collision2D
    {
        internal Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Collider2D collider => gameObject.GetComponent<Collider2D>();
        public Transform transform => gameObject.transform;
    }

    /// <summary>
    /// Colliders have no shape, size or trigger flag here; contacts happen only when the host calls
    /// Collide or Trigger, not from overlap as in Unity.
    /// </summary>
    public class Collider2D : Behaviour { }

    public class Rigidbody2D : Component
    {
        Vector2 currentVelocity;
        bool sleeping;
        public float angularVelocity;
        public bool isKinematic;
        public float gravityScale = 1;
        public float mass = 1;

        public Vector2 velocity { get => currentVelocity; set { currentVelocity = value; sleeping = false; } }

        /// <summary>The force acts for one physics step of 0.02 s, as the engine's default force mode.</summary>
        public void AddForce(Vector2 force) => velocity += force * (0.02f / mass);
        public void Sleep() => sleeping = true;
        public void WakeUp() => sleeping = false;

        /// <summary>
        /// Physics steps once a frame with the frame's delta time rather than on Unity's fixed 0.02
        /// s step, angularVelocity never turns the body, and nothing blocks movement on contact.
        /// </summary>
        internal void Step(float dt)
        {
            if (sleeping) return;
            if (!isKinematic) currentVelocity.y -= 9.81f * gravityScale * dt;
            transform.position += (Vector3)(currentVelocity * dt);
        }
    }
}
