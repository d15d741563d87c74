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

    /// <summary>A new run, through the loading screen to the main menu.</summary>
    public static void Menu()
    {
        Start();
        Do("wait 5");
    }

    /// <summary>A new run, from the level list into level N, unlocked for it.</summary>
    public static TimeManager Level(int level)
    {
        Menu();
        PlayerPrefs.SetString("level" + level + "Unlocked", "true");
        Do("click PlayButton", "wait 1", "click Level" + level, "wait 0.3");
        Assert.Equal("Scene" + level, Engine.SceneName);
        return Find("TimeManager").GetComponent<TimeManager>();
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

    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

    public static string Sprite(string name) => Get<UnityEngine.UI.Image>(name).sprite?.name;

    public static bool Playing(string name) => Get<AudioSource>(name).isPlaying;
}
