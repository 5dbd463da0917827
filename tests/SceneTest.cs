/*
 * Test base that, before each test, clears saved prefs, restores normal time scale and resets the
 * game-over and level-complete flags; tests then load scenes via Load, act through Tap and advance
 * time with Run.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Scenes loaded through the host as the game loads them, from fresh saves at normal speed.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Gamemanager.LEVELCOMPLETE = Gamemanager.gameover = false;
    }

    protected static void Load(int index, Action extra = null)
    {
        Host.Register(index, () =>
        {
            if (index == 0) Scenes.Menu();
            else Scenes.Mission(index);
            extra?.Invoke();
        });
        Application.LoadLevel(index);
        Host.Frame();
    }

    protected static T Get<T>(string name) => Scenes.Get<T>(name);
    protected static bool Tap(string name, string eventName = "OnClick") => Scenes.Tap(name, eventName);
    protected static bool Shown(string panel) => Get<dfPanel>(panel).IsVisible && Get<dfPanel>(panel).IsInteractive;

    protected static void Run(float seconds)
    {
        // Each frame counts as 0.05 seconds, so Run(1) steps about twenty frames.
        for (float t = 0; t < seconds; t += 0.05f) Host.Frame();
    }

    protected static string Output(Action act)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        // The finally block restores the previous writer even if act throws.
        try { act(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }
}
