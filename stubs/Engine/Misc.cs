// Stand-in for the Unity engine (not Unity itself): time, input, application, screen, player
// prefs, the log, the camera's projection, and animators, audio and renderers that keep what they
// are told. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime;
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Host.Print("Error: " + message); }
    }

    public enum KeyCode { None, Escape, Space, Return, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static HashSet<KeyCode> keys = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        static List<Touch> touches = new List<Touch>();
        static bool mouse, mouseBefore;
        static GameObject dragged;
        // What the host sets for the coming frames.
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), tapped = new HashSet<KeyCode>();
        internal static List<Touch> nextTouches = new List<Touch>();
        internal static bool mouseHeld;
        internal static Vector3 nextMouse;

        public static Vector3 mousePosition;
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int i) { return touches[i]; }
        public static bool GetKey(KeyCode k) { return keys.Contains(k); }
        public static bool GetKeyDown(KeyCode k) { return keys.Contains(k) && !before.Contains(k); }
        /// <summary>
        /// Only button 0 is tracked, so any other button gives false, unlike Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int b) { return b == 0 && mouse && !mouseBefore; }

        internal static void Reset()
        {
            keys.Clear(); before.Clear(); touches.Clear(); held.Clear(); tapped.Clear(); nextTouches.Clear();
            mouse = mouseBefore = mouseHeld = false; dragged = null;
        }

        internal static void BeginFrame()
        {
            before = keys;
            keys = new HashSet<KeyCode>(held.Concat(tapped));
            tapped.Clear();
            touches = nextTouches;
            nextTouches = new List<Touch>();
            mouseBefore = mouse;
            mouse = mouseHeld;
            mousePosition = nextMouse;
        }

        // OnMouseDown on the collider under the pointer, then OnMouseDrag while the button is held.
        internal static void SendMouseMessages()
        {
            if (GetMouseButtonDown(0) && Camera.main && Physics.Raycast(Camera.main.ScreenPointToRay(mousePosition), out RaycastHit hit))
            {
                dragged = hit.collider.gameObject;
                Host.SendMessage(dragged, "OnMouseDown", null);
            }
            else if (mouse && dragged) Host.SendMessage(dragged, "OnMouseDrag", null);
            if (!mouse) dragged = null;
        }
    }

    public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public static class Application
    {
        /// <summary>
        /// This is fixed at Android. Unity reports the platform actually running and does not let
        /// code set it.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static void LoadLevel(string name) { Host.Load(name); }
        public static void Quit() { Host.Print("[quit]"); Host.Quit = true; }
        /// <summary>
        /// This only prints the address, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Host.Print("[url] " + url); }
    }

    public enum ScreenOrientation { Portrait, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        /// <summary>
        /// These are writable fixed values. Unity's are read-only and give the real screen size.
        /// </summary>
        public static int width = 1280, height = 720;
        public static ScreenOrientation orientation;
        public static bool lockCursor;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only, unlike Unity, which saves them to disk between runs.
        /// </summary>
        internal static Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void SetInt(string key, int v) { values[key] = v; }
        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetString(string key, string v) { values[key] = v; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public bool orthographic;
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                return Host.objects.Where(g => g.activeInHierarchy && g.tag == "MainCamera")
                    .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled);
            }
        }

        float Aspect { get { return (float)Screen.width / Screen.height; } }
        float TanHalf { get { return (float)Math.Tan(fieldOfView * Math.PI / 360); } }

        public Ray ScreenPointToRay(Vector3 p)
        {
            float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1;
            if (orthographic)
                return new Ray(transform.position + transform.rotation * new Vector3(nx * orthographicSize * Aspect, ny * orthographicSize, 0), transform.forward);
            // The ray starts at the camera position, not on the near clip plane as in Unity.
            return new Ray(transform.position, transform.rotation * new Vector3(nx * TanHalf * Aspect, ny * TanHalf, 1));
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            float nx = orthographic ? l.x / (orthographicSize * Aspect) : l.x / (l.z * TanHalf * Aspect);
            float ny = orthographic ? l.y / orthographicSize : l.y / (l.z * TanHalf);
            return new Vector3((nx + 1) / 2 * Screen.width, (ny + 1) / 2 * Screen.height, l.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1;
            Vector3 l = orthographic
                ? new Vector3(nx * orthographicSize * Aspect, ny * orthographicSize, p.z)
                : new Vector3(nx * TanHalf * Aspect * p.z, ny * TanHalf * p.z, p.z);
            return transform.position + transform.rotation * l;
        }
    }

    public class Canvas : Behaviour { }

    public class Animator : Behaviour
    {
        public float speed = 1;
        public string playing;
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        List<string> layers = new List<string> { "Base Layer" };
        Dictionary<int, float> weights = new Dictionary<int, float>();

        public void Play(string state) { playing = state; }
        public void SetBool(string n, bool v) { bools[n] = v; }
        public bool GetBool(string n) { return bools.TryGetValue(n, out bool v) && v; }
        public int GetLayerIndex(string layer)
        {
            // An unknown layer is added with a new index, whereas Unity returns -1 for it.
            if (!layers.Contains(layer)) layers.Add(layer);
            return layers.IndexOf(layer);
        }
        public void SetLayerWeight(int i, float w) { weights[i] = w; }
        public float GetLayerWeight(int i) { return weights.TryGetValue(i, out float w) ? w : 0; }
        internal override Component Copy()
        {
            Animator a = (Animator)base.Copy();
            a.bools = new Dictionary<string, bool>(bools);
            a.layers = new List<string>(layers);
            a.weights = new Dictionary<int, float>(weights);
            return a;
        }
    }

    public class Animation : Behaviour
    {
        public string playing;
        /// <summary>
        /// This always returns true, while Unity returns false when there is no clip of that name.
        /// </summary>
        public bool Play(string clip) { playing = clip; return true; }
    }

    public class AnimationClip : Object { public AnimationClip(string name = "clip") { this.name = name; } }
    public class AudioClip : Object { public AudioClip(string name = "clip") { this.name = name; } }
    public class Sprite : Object { public Sprite(string name = "sprite") { this.name = name; } }
    public class Texture2D : Object { }
    public class GUIStyle { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop, isPlaying;
        public AudioClip lastOneShot;
        /// <summary>
        /// isPlaying never turns false by itself, while in Unity it does when a non-looping clip
        /// ends.
        /// </summary>
        public void Play() { isPlaying = clip; }
        /// <summary>
        /// volumeScale is ignored and nothing plays, while Unity plays the clip scaled by it.
        /// </summary>
        public void PlayOneShot(AudioClip c, float volumeScale = 1) { lastOneShot = c; }
    }

    public class Renderer : Component { public bool enabled = true; }
    public class MeshRenderer : Renderer { }
    public class TrailRenderer : Renderer { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.Events
{
    public class UnityEvent { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour { }
}
