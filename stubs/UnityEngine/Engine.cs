// Stand-in for the Unity engine's static services that src/ calls: Time, Random, Mathf, Debug,
// Input, Application, Resources and Physics, with the setters the host uses to drive them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum Space { World, Self }
    public enum KeyCode { None, Escape, Home, Menu }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = 1f / 60f;
    }

    public static class Debug
    {
        // The engine's player log: one line each, on standard error.
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Clamp(t, 0f, 1f);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (float)(generator.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)) * (max - min);
        }

        // The upper end excluded.
        public static int Range(int min, int max)
        {
            return max <= min ? min : generator.Next(min, max);
        }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool mouseButton { get; set; }
        public static float mouseX { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];

        public static void PressKey(KeyCode key) { down.Add(key); }
        internal static void EndFrame() { down.Clear(); }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButton(int button) { return button == 0 && mouseButton; }
        /// <summary>
        /// In this stub an unknown axis name gives 0, unlike Unity, which throws for an axis that
        /// is not set up; Mouse X is the host's value, not a measured mouse delta.
        /// </summary>
        public static float GetAxis(string axisName) { return axisName == "Mouse X" ? mouseX : 0f; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Application
    {
        public static bool hasQuit { get; set; }
        public static string loadedLevelName { get; set; } = "";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void Quit() { hasQuit = true; }
        // The host clears the scene and builds the level that is named here.
        public static void LoadLevel(string name) { loadedLevelName = name; }
        /// <summary>
        /// Returns nothing here, where Unity's version returns an AsyncOperation.
        /// </summary>
        public static void LoadLevelAsync(string name) { loadedLevelName = name; }
    }

    public static class Resources
    {
        public static string root { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        // A prefab file gives a new blank object, outside the scene until it is instantiated.
        public static T Load<T>(string path) where T : Object
        {
            if (!File.Exists(Path.Combine(root, path + ".prefab")))
                return null;
            return new GameObject(Path.GetFileName(path), false) as T;
        }
    }

    public static class Physics
    {
        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            // A collider counts when its object's position lies within the radius, whereas Unity
            // tests the collider's own shape against the sphere.
            return Player.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>())
                .Where(c => c.enabled && (c.transform.position - position).magnitude <= radius).ToArray();
        }
    }
}
