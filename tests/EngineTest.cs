using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh engine and its own data folder; StartGame builds the scenes as the host does.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

    protected EngineTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dataPath);
        Engine.Reset();
        Engine.RethrowExceptions = true;
        Pelravel.Ui.Ui.EligibleForClick = true;
    }

    public void Dispose()
    {
        Engine.Reset();
        if (Directory.Exists(dataPath))
            Directory.Delete(dataPath, true);
    }

    /// <summary>
    /// A new run of the game: everything is torn down, then the kept objects and the Level scene are built again.
    /// </summary>
    protected static void StartGame()
    {
        Engine.Reset();
        Scenes.Start();
        Engine.Frame(2);
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name) ?? throw new Exception("no active object " + name);
    }

    protected static void Click(string name, int frames = 1)
    {
        Engine.Click(Find(name));
        Engine.Frame(frames);
    }

    protected static string TextOf(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }
}
