using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game's state is static, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the host, as a player would, and keeps what it printed.
/// </summary>
static class Play
{
    public static readonly string Today = DateTime.Now.ToString("yyyy-M-d");

    public static string Day(int daysAgo) => DateTime.Now.AddDays(-daysAgo).ToString("yyyy-M-d");

    // What a first run on this day saves.
    public static readonly string[] FirstRun = { "playergoldCount=0", "weapoStr=012345", "SkinStr=012345", "selectWeaponIndex=0",
        "selectSkinIndex=0", "signinDay=0", "isSigninDay=0", "dayStr=" + Today, "AddGold500Count=0" };

    // An empty prefs file (a first run), or a saved game: a first run's data with these key=value
    // lines over it.
    public static string Prefs(params string[] lines)
    {
        var file = Path.GetTempFileName();
        if (lines.Length > 0) File.WriteAllLines(file, FirstRun.Concat(lines));
        return file;
    }

    // The scripts' static fields as a new process has them, read before any game code runs.
    static readonly (FieldInfo field, object value)[] first = typeof(MyData).Assembly.GetTypes()
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    // A new run, as a new process starts it.
    public static string Start(string prefs, int ad = 0, params string[] commands)
    {
        foreach (var (field, value) in first) field.SetValue(null, value);
        return Capture(() => Example.Host.Boot(ad, prefs), commands);
    }

    public static string Run(params string[] commands) => Capture(() => { }, commands);

    static string Capture(Action first, string[] commands)
    {
        var old = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            first();
            foreach (var c in commands) Example.Host.Run(c);
        }
        finally { Console.SetOut(old); }
        return output.ToString();
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;
}
