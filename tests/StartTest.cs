using System;
using System.IO;
using System.Linq;
using AIBehavior;
using UnityEngine;
using Xunit;

// The engine's state is global, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test is a new run of the start, from the main menu, with what it prints kept.
/// </summary>
public abstract class StartTest
{
    private readonly StringWriter _output = new StringWriter();

    protected StartTest()
    {
        Console.SetOut(_output);
        LevelModel.LevelNumber = 1;
        Program.Boot();
    }

    /// <summary>
    /// What the start has printed since the last call.
    /// </summary>
    protected string Printed()
    {
        string printed = _output.ToString();
        _output.GetStringBuilder().Clear();
        return printed;
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Run(command);
        }
    }

    /// <summary>
    /// From the main menu into the mission scene on that level, set up.
    /// </summary>
    protected static void Play(int level)
    {
        LevelModel.LevelNumber = level;
        Run("Menu Play", "Mode ArcadeMode", "wait 0.1");
    }

    protected static GameObject Find(string name)
    {
        return EngineHost.Objects.First(o => o.name == name);
    }

    protected static string Label(string name)
    {
        return Find(name).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static bool Active(string name)
    {
        return Find(name).activeSelf;
    }

    /// <summary>
    /// The characters with that tag in the scene.
    /// </summary>
    protected static GameObject[] Spawned(string tag)
    {
        return GameObject.FindGameObjectsWithTag(tag).Where(o => o.GetComponent<AIBehaviors>() != null).ToArray();
    }

    protected static LevelController Levels
    {
        get { return Find("LevelController").GetComponent<LevelController>(); }
    }
}
