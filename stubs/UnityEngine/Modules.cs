// Stand-in for Unity's physics, animation, audio, application, settings, logging and saved
// preferences (not rebuilt): only the members the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Only the name is recorded in Engine.pendingScene here, unlike Unity's LoadLevel, which loads
    /// the level itself.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
    }

    public class Collider : Behaviour { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public static class Physics
    {
        /// <summary>Enabled colliders of active objects whose position lies within radius.</summary>
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            // Only each collider's transform position is measured against the radius here, unlike
            // Unity, which tests the collider's shape against the sphere.
            return Engine.ActiveComponents().OfType<Collider>()
                .Where(c => c.enabled && (c.transform.position - position).magnitude <= radius).ToArray();
        }
    }

    public class Animator : Behaviour
    {
        public Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>
        /// Any parameter name is stored here, unlike Unity, which warns when the controller has no
        /// parameter of that name.
        /// </summary>
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { parameters[name] = value; }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        public void Play() { isPlaying = true; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Application
    {
        public static string identifier = "com.DefaultCompany.Game";
        public static string openedURL;
        public static void LoadLevel(string name) { Engine.pendingScene = name; }
        public static void OpenURL(string url) { openedURL = url; Debug.Log("Open URL " + url); }
    }

    public static class QualitySettings
    {
        static int level = 2;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = index; }
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        /// <summary>This machine's memory in megabytes.</summary>
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteKey(string key) { ints.Remove(key); }
    }
}
