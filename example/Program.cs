using System;
using UnityEngine;

/// <summary>
/// The Unity player's start: registers the scene builders, loads the first scene and runs the
/// typed commands from standard input, one a line, until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? string.Join(" ", args) : "Menu");
        string line;
        while (!Player.HasQuit && (line = Console.ReadLine()) != null)
            Commands.Run(line);
        if (!Player.HasQuit)
            Application.Quit();
    }

    /// <summary>Registers the scene builders and loads the scene.</summary>
    public static void Start(string scene)
    {
        Player.BuildScene = Build;
        Application.LoadLevel(scene);
        Commands.Frame();
    }

    /// <summary>The scene builder: "Menu", or the level layout for any other name.</summary>
    public static void Build(string name)
    {
        if (name == "Menu") MenuScene.Build();
        else LevelScene.Build();
    }
}
