using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the start's scene builders, as example/ does.</summary>
static class Game
{
    static Game() => Scenes.Register();

    /// <summary>A new start of the game: empty PlayerPrefs, no scene, the same random run every time.</summary>
    public static void Open()
    {
        Host.Reset();
        UnityEngine.Random.InitState(1);
        typeof(IAPManager).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public static void Load(string scene)
    {
        Host.Load(scene);
        Host.Frame();
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static int Pref(string key) => PlayerPrefs.GetInt(key);

    public static void Press(string name, string method, object arg = null)
    {
        GameObject.Find(name).SendMessage(method, arg);
        Host.Frame();
    }

    public static void Tap(float x, float y = 960)
    {
        Host.Tap(x, y);
        Host.Frame();
    }

    /// <summary>Runs frames until done holds, for seconds at most; tells whether it held.</summary>
    public static bool RunUntil(Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += Host.frameLength) Host.Frame();
        return done();
    }

    /// <summary>What the game logs while the action runs.</summary>
    public static string Log(Action action)
    {
        var old = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try { action(); }
        finally { Console.SetOut(old); }
        return log.ToString();
    }

    /// <summary>The lane (-1, 0, 1) of the first shown variant: the variants are centre, left, right.</summary>
    public static int Lane(GameObject[] variants) => new[] { 0, -1, 1 }[Array.FindIndex(variants, v => v.activeSelf)];

    public static ObstacleCreator Obstacles => Get<ObstacleCreator>("MapManager");

    /// <summary>Takes the obstacles off the track, so that a run goes on without a crash.</summary>
    public static void ClearObstacles() => Obstacles.obstacles.ForEach(o => o.SetActive(false));
}
