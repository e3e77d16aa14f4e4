using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts the game as a new start of the program would: the engine emptied, the game's static fields
/// back to their first values, and PlayerPrefs empty unless kept. Then drives it with the player's commands.
/// </summary>
static class Play
{
    static readonly Dictionary<FieldInfo, object> firstValues = Snapshot();

    static Dictionary<FieldInfo, object> Snapshot()
    {
        var values = new Dictionary<FieldInfo, object>();
        foreach (Type t in typeof(GameVars).Assembly.GetTypes())
            if (!t.IsGenericTypeDefinition)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly) values[f] = f.GetValue(null);
        return values;
    }

    public static void Start(string scene, bool keepPrefs = false)
    {
        foreach (var pair in firstValues) pair.Key.SetValue(null, pair.Value);
        Player.Reset();
        if (!keepPrefs) PlayerPrefs.DeleteAll();
        Player.BuildScene = Program.Build;
        Application.LoadLevel(scene);
        Commands.Frame();
    }

    /// Quits and starts again from the saved PlayerPrefs.
    public static void Restart(string scene)
    {
        Application.Quit();
        Start(scene, true);
    }

    public static void Run(params string[] commands)
    {
        foreach (string line in commands) Commands.Run(line);
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string Text(string name)
    {
        return Get<UILabel>(name).text;
    }
}
