// Stand-in for Unity's audio, animation, effect, camera, rendering and device classes. Nothing
// plays or renders: each one keeps its state so that a run can read it.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying;
        public int playCount;
        public AudioClip lastOneShot;

        /// <summary>
        /// isPlaying stays true until Stop is called, while in Unity it turns false once a clip
        /// that does not loop has finished.
        /// </summary>
        public void Play() { isPlaying = true; playCount++; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { lastOneShot = clip; playCount++; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1;
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public List<string> triggers = new List<string>();

        /// <summary>
        /// Every trigger set is kept in the list, whereas Unity's trigger resets once a transition
        /// uses it.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetBool(string name, bool value) { bools[name] = value; }
    }

    public class Animation : Behaviour { }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public int playCount;

        /// <summary>
        /// isPlaying never turns false here, while Unity's turns false when a system that does not
        /// loop has finished.
        /// </summary>
        public void Play() { isPlaying = true; playCount++; }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
    }

    public class Material : Object
    {
        public Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material(string name) { this.name = name; }

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name)
        {
            float value;
            return floats.TryGetValue(name, out value) ? value : 0;
        }
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Sprite : Object { }

    public static class RenderSettings
    {
        public static Material skybox { get; set; }
    }

    public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel { get; set; } = QualityLevel.Good;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; } = -2;
    }

    // The saved game, kept in memory for the run.
    public static class PlayerPrefs
    {
        static SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

        public static IEnumerable<KeyValuePair<string, object>> All { get { return values; } }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }
        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
        }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteKey(string key) { values.Remove(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Input
    {
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            float v;
            return axes.TryGetValue(axisName, out v) ? v : 0;
        }

        // The start's hand on the sticks: the axis keeps this value until it is changed.
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        // The device's network is this machine's, unless a test sets its own.
        internal static NetworkReachability? reachability;

        public static NetworkReachability internetReachability
        {
            get
            {
                if (reachability.HasValue) return reachability.Value;
                return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
            }
            // Unity's internetReachability has no setter; here an assignment fixes the value until
            // Engine.Reset sets it back to null.
            set { reachability = value; }
        }

        /// <summary>
        /// The address is only written to the console, whereas Unity hands it to the system to
        /// open.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The load happens at the end of the frame, through the builder the start registered.
        public static void LoadScene(int sceneBuildIndex) { Engine.RequestScene(sceneBuildIndex); }
    }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    // Stand-in for the Standard Assets' mobile input: the same axes as UnityEngine.Input.
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) { return UnityEngine.Input.GetAxis(name); }
        public static float GetAxisRaw(string name) { return UnityEngine.Input.GetAxis(name); }
    }
}
