// Stand-in for the Unity engine (not the engine itself): the host that plays its part. It runs a
// frame (time, Start, Update, coroutines) and holds what the engine would read from the device.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        // What the device reports; set by the example or a test. Touches and keys pressed last one frame.
        public static Touch[] touches;
        public static HashSet<KeyCode> keysDown;
        public static Dictionary<string, float> axes;
        public static HashSet<string> buttons;
        public static string[] joystickNames;
        public static int screenWidth, screenHeight;
        public static NetworkReachability internetReachability;
        public static RuntimePlatform platform;
        public static string[] qualityNames;

        static Host() => Device();

        public static void Frame(float seconds = 1f / 60)
        {
            Time.frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;

            MonoBehaviour[] scripts = GameObject.scene.SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour mb in scripts.Where(mb => !mb.started && Runs(mb)))
            {
                mb.started = true;
                mb.Call("Start");
            }
            foreach (MonoBehaviour mb in scripts.Where(Runs)) mb.Call("Update");
            foreach (MonoBehaviour mb in scripts.Where(mb => !mb.destroyed && mb.gameObject.activeInHierarchy)) mb.RunCoroutines();

            touches = new Touch[0];
            keysDown.Clear();
        }

        // An object as a scene holds it: its inspector values are set before it wakes. It gets a
        // RectTransform, which serves UI and scene objects alike here.
        public static T Create<T>(string name, Action<T> inspector = null, Transform parent = null) where T : Component
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.SetActive(false);
            go.transform.SetParent(parent);
            T component = go.AddComponent<T>();
            inspector?.Invoke(component);
            go.SetActive(true);
            return component;
        }

        private static bool Runs(MonoBehaviour mb) => mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy;

        // A fresh engine: no objects, time at 0, no input, empty PlayerPrefs, ad and analytics SDKs anew.
        public static void Reset()
        {
            foreach (GameObject go in GameObject.scene.ToArray()) Object.Destroy(go);
            Time.time = Time.deltaTime = 0;
            Time.timeScale = 1;
            Time.frameCount = 0;
            Device();
            QualitySettings.level = 0;
            Application.loadedLevelName = "";
            PlayerPrefs.values.Clear();
            EventSystems.EventSystem.current = null;
            UnityEngine.Advertisements.Advertisement.Reset();
            ChartboostSDK.Chartboost.Reset();
            AdBuddizBinding.Reset();
            AppLovin.Reset();
        }

        // The game's target: an Android phone online, no controller, no touch.
        private static void Device()
        {
            touches = new Touch[0];
            keysDown = new HashSet<KeyCode>();
            axes = new Dictionary<string, float>();
            buttons = new HashSet<string>();
            joystickNames = new string[0];
            screenWidth = 1080;
            screenHeight = 1920;
            internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            platform = RuntimePlatform.Android;
            qualityNames = new[] { "Fastest", "HQ Android" };
        }
    }
}
