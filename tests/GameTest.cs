using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh, as the start does, with its own empty save folder, and reads
/// what the game printed.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string SaveFile;
    readonly string folder = Directory.CreateTempSubdirectory().FullName;
    readonly StringWriter printed = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        SaveFile = Path.Combine(folder, "saveData.dat");
        Console.SetOut(printed);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Directory.Delete(folder, true);
    }

    protected string Printed { get { return printed.ToString(); } }

    /// <summary>Starts the game and runs the commands; gives the last screen.</summary>
    protected static string Play(params string[] commands)
    {
        var screen = Host.Start();
        return Then(commands) ?? screen;
    }

    /// <summary>Runs more commands; gives the last screen.</summary>
    protected static string Then(params string[] commands)
    {
        string screen = null;
        foreach (var command in commands) screen = Host.Do(command);
        return screen;
    }

    /// <summary>From the start to the level's scene, through the menu.</summary>
    protected static string[] ToLevel(string tab, int number)
    {
        return new[] { "click Play", "click " + tab + "Tab", "click " + tab + "-" + number, "click PlayLevel" };
    }

    protected static T Live<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    protected static Rigidbody Ball { get { return Live<Rigidbody>("Player"); } }
}
