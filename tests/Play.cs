using System;
using System.IO;
using System.Linq;
using OnePF;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's scenes as its program does, with a fresh PlayerPrefs file, and reads back.</summary>
static class Play
{
    public static StringWriter Log;
    static string prefs;

    /// <summary>Stored progress with valid pairs: runs so far, gold, best, start count, double coins and heroes.</summary>
    public static string[] Progress(int runs, int gold, int best = 0, int start = 1, int x2Coin = 0, int x2Heroes = 0)
    {
        string[] keys = { "A1", "B1", "C1", "E1", "F1", "G1" };
        int[] values = { gold, best, 0, start, x2Coin, x2Heroes };
        return keys.SelectMany((k, i) => new[] { k + " " + values[i], k + "Ex " + (values[i] + GuardedInt.GuardOffset) })
            .Concat(new[] { "T1 " + runs }).ToArray();
    }

    public static void Start(params string[] stored)
    {
        prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
        File.WriteAllLines(prefs, stored);
        Restart();
    }

    /// <summary>A new start of the program on the same PlayerPrefs file.</summary>
    public static void Restart()
    {
        GuardedInt.Hack = false;
        Sound.SoundSfx = true;
        OpenIAB.paidForTests = false;
        Log = new StringWriter();
        Console.SetOut(Log);
        Scenes.Register();
        Engine.Start("Boot", prefs, 1);
    }

    /// <summary>Starts and waits until the menu is shown and its panel has settled.</summary>
    public static MainMennu Menu(params string[] stored)
    {
        Start(stored);
        Engine.Run(7.6f);
        return MainMennu.current;
    }

    public static void Click(string name)
    {
        Assert.True(Program.Click(name), name + " is not shown");
        Engine.Run(0.4f);
    }

    public static GameObject Object(string name, Func<GameObject, bool> has = null)
    {
        return Engine.Objects.First(g => g.name == name && g.activeInHierarchy && (has == null || has(g)));
    }

    public static bool Playing(string source) { return Object(source).GetComponent<AudioSource>().isPlaying; }

    public static string OpenPanel()
    {
        MainMennu m = MainMennu.current;
        return new[] { m.Welcome, m.IAP, m.IAPCash, m.ConfirmExit, m.MyAds }.Single(p => p.activeSelf).name;
    }

    public static MC[] Heroes() { return PoolMC.current.PoolClassMC.ToArray(); }
}
