// Stand-in for Unity's built-in components and services (colliders, Rigidbody, Animation, AudioSource,
// Camera, NavMeshAgent, Time, Input, PlayerPrefs, Application, Resources, Debug, AndroidJavaObject):
// only the members the scripts in src/ call. A device, a browser and Android are not rebuilt: they print a line.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Behaviour { public bool isTrigger; }
    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }

    /// <summary>What the host passes to OnCollisionEnter: the other object.</summary>
    public class Collision
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Rigidbody : Component { public bool isKinematic; }

    public class AnimationClip : Object { }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        string playing;
        public void Play() => playing = clip?.name;
        public void Play(string animation) => playing = animation;
        public bool IsPlaying(string animation) => playing == animation;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    /// <summary>Walks its transform straight toward its destination at its speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3? target;
        public Vector3 destination { get => target ?? transform.position; set => target = value; }

        internal override void Tick()
        {
            Vector3 way = destination - transform.position;
            float step = speed * Time.deltaTime;
            transform.position = way.magnitude <= step ? destination : transform.position + way.normalized * step;
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> saved = new Dictionary<string, int>();
        public static int GetInt(string key) => saved.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => saved[key] = value;
        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static void DeleteAll() => saved.Clear();
    }

    public class AsyncOperation
    {
        internal int level, frames;
        public float progress { get; internal set; }
        public bool allowSceneActivation = true;
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Ends the scene and builds the one registered for that index at the start of the next frame.</summary>
        public static void LoadLevel(int index) => Host.pendingLevel = index;
        public static AsyncOperation LoadLevelAsync(int index) => Host.loading = new AsyncOperation { level = index };
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void Quit() => Debug.Log("Quit");
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>The art is missing: a blank placeholder object of that name, kept out of the scene.</summary>
        public static Object Load(string path) =>
            loaded.TryGetValue(path, out Object o) ? o : loaded[path] = new GameObject(path, false);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) =>
            Debug.Log("AndroidJavaObject " + className + "(" + string.Join(", ", args) + ")");

        /// <summary>No Java reference is held here, so there is nothing to release.</summary>
        public void Dispose() { }
    }
}
