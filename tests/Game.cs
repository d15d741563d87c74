using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives a new run of the game through the start's own scenes and typed commands.</summary>
static class Game
{
    public static void Start(string prefsFile = null)
    {
        Console.SetError(TextWriter.Null);
        // A new run: the statics a new process would start with.
        typeof(MenuManager).GetField("AudioBegin", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        MenuManager.audioBackground = null;
        TimeManager.banner = null;
        Program.Start(prefsFile);
    }

    public static string Do(params string[] commands)
    {
        var output = "";
        foreach (var command in commands) output += Program.Run(command);
        return output;
    }

    public static GameObject Find(string name) => Scenes.Find(name);

    public static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

    public static bool Shown(string name) => Find(name)?.activeInHierarchy == true;

    public static string Trigger(string name) => Get<Animator>(name).LastTrigger;
}
