using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in holds static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the host, as the engine would, and drives it with the host's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter printed = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(printed);
        Host.Boot();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    /// <summary>
    /// Runs the commands and returns what the game printed meanwhile.
    /// </summary>
    protected string Run(params string[] commands)
    {
        printed.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            Host.Run(command);
        }
        return printed.ToString();
    }

    /// <summary>
    /// From the splash, through the menu, into the level of that name.
    /// </summary>
    protected string Level(string name = "a")
    {
        return Run("wait 1", "load " + name, "wait 0.05");
    }

    protected static GameObject Find(string name)
    {
        return Engine.Find(name, false);
    }

    protected static T Find<T>(string name)
    {
        return Find(name).GetComponent<T>();
    }
}
