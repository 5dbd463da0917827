// Stand-in for the host that runs a Unity game (Unity's player): the scene, the frame loop, scene loading,
// coroutines, deferred Destroy, keys and taps. Its public members are the host entries of this stand-in:
// Register (a scene's builder for an index), Frame (one frame), Press (a key) and Tap (a GUI control).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public object wait;
            public float resumeAt;
            public int frame;
        }

        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly List<Routine> routines = new List<Routine>();
        internal static int pendingLevel = -1;
        internal static AsyncOperation loading;
        static int frameCount;

        /// <summary>Registers the builder of the scene at that index, as the build settings list scenes.</summary>
        public static void Register(int index, Action build) => scenes[index] = build;

        /// <summary>A key pressed down during the next frame.</summary>
        public static void Press(KeyCode key) => keys.Add(key);

        /// <summary>
        /// A tap (or another mouse event) on a control: taken only when it and every control above it are
        /// visible and interactive; then the event reaches the scripts on the control and on every object above it.
        /// </summary>
        public static bool Tap(dfControl control, string eventName = "OnClick")
        {
            for (Transform t = control.transform; t != null; t = t.parent)
            {
                dfControl c = t.GetComponent<dfControl>();
                if (c != null && !(c.IsVisible && c.IsInteractive)) return false;
            }
            if (!control.gameObject.activeInHierarchy) return false;
            Raise(control, eventName, control, new dfMouseEventArgs());
            return true;
        }

        internal static void Raise(Component from, string eventName, params object[] args)
        {
            for (Transform t = from.transform; t != null; t = t.parent)
                foreach (MonoBehaviour script in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
                    script.Call(eventName, args);
        }

        /// <summary>
        /// One frame of that many real seconds: a pending scene load, Start of every script not yet started,
        /// Update of every enabled script on an active object, coroutines, then destroys and loading progress.
        /// </summary>
        public static void Frame(float seconds = 0.05f)
        {
            if (pendingLevel >= 0) LoadNow();
            frameCount++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (Behaviour b in Running().Where(b => !b.started).ToArray())
            {
                b.started = true;
                b.Call("Start");
            }
            foreach (Behaviour b in Running().Where(b => b.started).ToArray())
                if (Live(b)) b.Tick();
            foreach (Routine r in routines.ToArray())
                if (r.frame < frameCount && Ready(r)) Resume(r);
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToArray())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            keys.Clear();
            if (loading != null && !loading.isDone)
            {
                loading.progress = Math.Min(0.9f, ++loading.frames / 20f);
                if (loading.allowSceneActivation && loading.progress >= 0.9f) pendingLevel = loading.level;
            }
        }

        static IEnumerable<Behaviour> Running() => Object.FindObjectsOfType<Behaviour>().Where(Live);

        /// <summary>Enabled, not destroyed, on an active object: asked again before each Update, since scripts change it mid-frame.</summary>
        static bool Live(Behaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

        static bool Ready(Routine r) => r.owner && (r.wait is WaitForSeconds ? Time.time >= r.resumeAt : !(r.wait is AsyncOperation op) || op.isDone);

        internal static void Resume(Routine r)
        {
            if (!routines.Contains(r)) routines.Add(r);
            r.frame = frameCount;
            if (!r.steps.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.wait = r.steps.Current;
            if (r.wait is WaitForSeconds w) r.resumeAt = Time.time + w.seconds;
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            if (obj is Component c) c.gameObject.components.Remove(c);
            if (obj is GameObject g)
            {
                objects.Remove(g);
                g.components.ForEach(k => k.destroyed = true);
                g.transform.children.ToList().ForEach(child => DestroyNow(child.gameObject));
                g.transform.parent?.children.Remove(g.transform);
            }
        }

        static void LoadNow()
        {
            objects.ToList().ForEach(DestroyNow);
            routines.Clear();
            destroys.Clear();
            if (loading != null && loading.level == pendingLevel)
            {
                loading.progress = 1;
                loading.isDone = true;
            }
            loading = null;
            Application.loadedLevel = pendingLevel;
            pendingLevel = -1;
            if (scenes.TryGetValue(Application.loadedLevel, out Action build)) build();
        }
    }
}
