// Stand-in for the engine's plain components and services: renderers, sprites, audio, camera,
// canvas group, PlayerPrefs (a key=value text file) and the scene manager (scenes the host registers).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
        /// <summary>
        /// Any property name sets mainTextureOffset here, unlike Unity, where SetTextureOffset sets
        /// only the named texture property.
        /// </summary>
        public void SetTextureOffset(string property, Vector2 offset) => mainTextureOffset = offset;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial = new Material();
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it turns false once a non-looping
        /// clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        /// <summary>
        /// The delay is ignored and play starts at once, unlike Unity, which starts the clip after
        /// delay seconds.
        /// </summary>
        public void PlayDelayed(float delay) => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect = 9f / 16f;

        /// <summary>
        /// A camera whose component is disabled still counts here, while Unity's Camera.main takes
        /// only an enabled camera.
        /// </summary>
        public static Camera main =>
            Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        /// <summary>As an orthographic camera: 0..1 across the view, 0.5 at its centre.</summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var p = position - transform.position;
            return new Vector3(p.x / (2 * orthographicSize * aspect) + 0.5f, p.y / (2 * orthographicSize) + 0.5f, p.z);
        }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1;
        public bool interactable = true;
    }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public static class PlayerPrefs
    {
        /// <summary>Where the values are kept; PLAYERPREFS_PATH sets it, else playerprefs.txt here.</summary>
        public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt";
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null || loadedFrom != path)
                {
                    loadedFrom = path;
                    values = File.Exists(path)
                        ? File.ReadAllLines(path).Where(l => l.Contains('=')).ToDictionary(l => l.Split('=')[0], l => l.Substring(l.IndexOf('=') + 1))
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        internal static void Reload() => values = null;

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var value) && int.TryParse(value, out var number) ? number : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString();
            // Each SetInt writes the file at once, unlike Unity, which keeps changes in memory
            // until Save or quitting.
            Save();
        }

        public static void Save() => File.WriteAllLines(path, Values.Select(kv => kv.Key + "=" + kv.Value));
    }

    public class AsyncOperation
    {
        public float progress;
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static AsyncOperation pending;
        static int pendingIndex;
        static string activeName;

        /// <summary>The host's scene list, in build order.</summary>
        public static void Register(string name, Action build) => scenes.Add((name, build));

        public static Scene GetActiveScene() => new Scene { name = activeName };

        public static void LoadScene(int index) => Queue(index).progress = 0.9f;
        public static void LoadScene(string name) => LoadScene(IndexOf(name));
        public static AsyncOperation LoadSceneAsync(int index) => Queue(index);
        public static AsyncOperation LoadSceneAsync(string name) => Queue(IndexOf(name));

        static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);

        static AsyncOperation Queue(int index)
        {
            if (index < 0 || index >= scenes.Count) throw new ArgumentException("Scene " + index + " is not in the build");
            pendingIndex = index;
            return pending = new AsyncOperation();
        }

        /// <summary>Run at the end of each frame: the progress rises a tenth a frame and holds at
        /// 0.9 until activation is allowed; then the current scene goes and the next is built.</summary>
        internal static void ProcessLoad()
        {
            var operation = pending;
            if (operation == null) return;
            if (operation.progress < 0.9f) operation.progress = Math.Min(0.9f, operation.progress + 0.1f);
            if (operation.progress < 0.9f || !operation.allowSceneActivation) return;
            pending = null;
            Engine.Unload();
            activeName = scenes[pendingIndex].name;
            Engine.Build(scenes[pendingIndex].build);
            operation.progress = 1;
        }
    }
}
