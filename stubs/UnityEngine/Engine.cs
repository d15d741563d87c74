// Stand-in for the game engine's player loop: fixed-step frames, script messages called by name,
// coroutines, timed destruction, scene loads and collisions, driven by a host program.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object target, double at)> destroyQueue = new List<(Object, double)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene;
        internal static double time;
        static int frame;

        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; internal set; }

        /// <summary>The live objects of the loaded scene, or those kept across loads, in creation order.</summary>
        public static List<GameObject> Objects(bool kept) => objects.FindAll(o => o.kept == kept);

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        internal static bool HasScene(string name) => scenes.ContainsKey(name);

        /// <summary>Ends the current run: every object is destroyed, and PlayerPrefs come from the file (null: memory).</summary>
        public static void Reset(string prefsFile)
        {
            foreach (var gameObject in objects.ToArray()) DestroyNow(gameObject);
            coroutines.Clear();
            destroyQueue.Clear();
            pendingScene = null;
            SceneName = null;
            QuitRequested = false;
            time = 0;
            frame = 0;
            PlayerPrefs.Open(prefsFile);
        }

        public static void Frame()
        {
            frame++;
            time = frame * (double)Step;
            // Exactly one FixedUpdate runs per frame, at the fixed step, where the engine may run
            // none or several per rendered frame; Awake, OnEnable and LateUpdate are never sent.
            foreach (var behaviour in Behaviours()) Send(behaviour, "FixedUpdate");
            foreach (var behaviour in Behaviours()) Send(behaviour, "Update");
            foreach (var coroutine in coroutines.ToArray())
            {
                if (coroutine.owner.gameObject.destroyed) coroutines.Remove(coroutine);
                else if (frame > coroutine.frame && time >= coroutine.resumeAt - 1e-6)
                {
                    coroutines.Remove(coroutine);
                    Advance(coroutine);
                }
            }
            foreach (var entry in destroyQueue.ToArray())
            {
                if (entry.at > time + 1e-6) continue;
                destroyQueue.Remove(entry);
                if (entry.target is GameObject gameObject) DestroyNow(gameObject);
                else if (entry.target is Component component) component.gameObject.components.Remove(component);
            }
            if (pendingScene != null) LoadNow();
            PlayerPrefs.Save();
        }

        /// <summary>Delivers a collision: OnTriggerEnter(collider) on the target's scripts.</summary>
        public static void Collide(GameObject target, Collider collider)
        {
            // Send skips disabled scripts and inactive objects, whereas the engine delivers
            // trigger messages to disabled scripts as well.
            foreach (var behaviour in Behaviours(target)) Send(behaviour, "OnTriggerEnter", collider);
        }

        /// <summary>The editor's gizmo pass: OnDrawGizmos on every script of the loaded scene.</summary>
        public static void DrawGizmos()
        {
            foreach (var gameObject in objects.ToArray())
            {
                foreach (var behaviour in Behaviours(gameObject)) Call(behaviour, "OnDrawGizmos");
            }
        }

        internal static void StopCoroutines(MonoBehaviour owner) => coroutines.RemoveAll(c => c.owner == owner);

        internal static void Advance(Coroutine coroutine)
        {
            try
            {
                if (!coroutine.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return;
            }
            coroutine.frame = frame;
            // Any other yielded value, such as a nested Coroutine, just resumes on the next frame
            // instead of waiting for it to finish.
            coroutine.resumeAt = time + ((coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0f);
            coroutines.Add(coroutine);
        }

        static void LoadNow()
        {
            var name = pendingScene;
            pendingScene = null;
            foreach (var gameObject in objects.ToArray())
            {
                if (!gameObject.kept) DestroyNow(gameObject);
            }
            SceneName = name;
            scenes[name]();
        }

        static void DestroyNow(GameObject gameObject)
        {
            if (gameObject.destroyed) return;
            gameObject.destroyed = true;
            foreach (var child in gameObject.transform.children.ToArray()) DestroyNow(child.gameObject);
            foreach (var behaviour in Behaviours(gameObject))
            {
                if (behaviour.started) Call(behaviour, "OnDestroy");
            }
            objects.Remove(gameObject);
        }

        static List<MonoBehaviour> Behaviours()
        {
            var found = new List<MonoBehaviour>();
            foreach (var gameObject in objects.ToArray()) found.AddRange(Behaviours(gameObject));
            return found;
        }

        static List<MonoBehaviour> Behaviours(GameObject gameObject)
        {
            var found = new List<MonoBehaviour>();
            foreach (var component in gameObject.components)
            {
                if (component is MonoBehaviour behaviour) found.Add(behaviour);
            }
            return found;
        }

        // Start runs once, before the first other message of an active script.
        static void Send(MonoBehaviour behaviour, string message, params object[] args)
        {
            if (!behaviour.gameObject.activeInHierarchy || !behaviour.enabled) return;
            if (!behaviour.started)
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Call(behaviour, message, args);
        }

        static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}
