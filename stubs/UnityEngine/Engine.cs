// Stand-in for the Unity engine (not the engine itself): time, input, screen, application, saved
// preferences, logging, inspector attributes and the plain components the scripts use. What the
// device would report comes from Host; nothing is drawn, heard or simulated.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime;
        public static float timeScale = 1;
        public static int frameCount;
    }

    public enum TouchPhase { Began, Moved, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Touch[] touches => Host.touches;
        public static int touchCount => Host.touches.Length;

        /// <summary>
        /// Returns the raw value in this stub; Unity smooths keyboard axes over time by the input
        /// manager's sensitivity and gravity.
        /// </summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);

        public static float GetAxisRaw(string axisName) => Host.axes.TryGetValue(axisName, out float value) ? value : 0;

        public static bool GetButton(string buttonName) => Host.buttons.Contains(buttonName);

        public static bool GetKeyDown(KeyCode key) => Host.keysDown.Contains(key);

        public static string[] GetJoystickNames() => Host.joystickNames;
    }

    public static class Screen
    {
        public static int width => Host.screenWidth;
        public static int height => Host.screenHeight;
    }

    public enum RuntimePlatform { Android, WindowsEditor }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static RuntimePlatform platform => Host.platform;
        public static NetworkReachability internetReachability => Host.internetReachability;
        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>
        /// Only printed here; Unity hands the URL to the system to open.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);

        // No scene files here: the objects stay, the level's name changes and every active object hears of it.
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            foreach (GameObject go in GameObject.scene.ToArray())
            {
                // No argument is sent here; Unity passes the loaded level's index to
                // OnLevelWasLoaded.
                if (go.activeInHierarchy) go.SendMessage("OnLevelWasLoaded");
            }
        }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

        public static void SetInt(string key, int value) => values[key] = value;

        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;

        public static void SetString(string key, string value) => values[key] = value;
    }

    public static class QualitySettings
    {
        internal static int level;
        public static string[] names => Host.qualityNames;

        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => level = index;

        public static int GetQualityLevel() => level;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    public class HideInInspectorAttribute : Attribute { }

    public class ContextMenuItemAttribute : Attribute { public ContextMenuItemAttribute(string name, string function) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }

    public class AudioClip : Object { }

    public class Material : Object { }

    public class Sprite : Object { }

    public class Collider : Component { }

    public class MeshRenderer : Component
    {
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying { get; private set; }

        // What was played last: a one-shot with its volume, or the delay in samples that Play was given.
        public AudioClip lastOneShot;
        public float lastOneShotVolume;
        public ulong playDelay;

        public void Play(ulong delay = 0)
        {
            // isPlaying stays true until Stop, since no clip ever runs out here; in Unity a clip
            // that does not loop stops by itself at its end.
            isPlaying = clip != null;
            playDelay = delay;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            lastOneShot = clip;
            lastOneShotVolume = volumeScale;
        }

        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetFloat(string name, float value) => floats[name] = value;

        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
    }

    // No simulation: forces change the velocity at once, and nothing moves the body.
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 velocity;

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius)
        {
            // The radius is ignored and there is no falloff or mass; in Unity a body beyond the
            // radius gets no force.
            if (!isKinematic) velocity += (transform.position - explosionPosition).normalized * explosionForce;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Enabled is not checked here; Unity's Camera.main takes the first enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");
        private const float pixelsPerUnit = 100;

        // A plain orthographic view centred on the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(Screen.width / 2f + d.x * pixelsPerUnit, Screen.height / 2f + d.y * pixelsPerUnit, d.z);
        }
    }
}
