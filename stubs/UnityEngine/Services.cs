// Stand-in for the game engine's small services: time, log, quitting, assets, sound, animation
// and gizmos, with no renderer, mixer or animation clips behind them.
using System;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Engine.Step;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
    }

    /// <summary>Prefabs are art: each load gives a blank placeholder of that name, outside the scene,
    /// carrying an AudioSource for the prefabs whose sound src/ plays.</summary>
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            var placeholder = new GameObject(path);
            Engine.objects.Remove(placeholder);
            placeholder.AddComponent<AudioSource>();
            return placeholder;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class Animator : Component
    {
        public string LastTrigger { get; private set; }

        public void SetTrigger(string name) => LastTrigger = name;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }

        public static void DrawWireSphere(Vector3 center, float radius)
        {
        }
    }
}
