// Every test starts from an empty world and an empty save, with a fixed Random seed, and plays the scene that the
// example host builds through the engine stand-in's frame loop. Tests run one at a time: the game keeps singletons.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Engine.PrefsPath = Path.Combine(Path.GetTempPath(), "zombie-test-prefs.txt");
        PlayerPrefs.DeleteAll();
        Application.internetReachability = NetworkReachability.NotReachable;
        Engine.Logs.Clear();
        Engine.Errors.Clear();
        Host.Start(1);
        Host.Wait(0.1f);
    }

    public void Dispose()
    {
        Engine.Reset();
    }

    protected static void Send(string path, string message, string arg = null)
    {
        Host.Send(path, message, arg);
    }

    protected static void Wait(float seconds)
    {
        Host.Wait(seconds);
    }

    protected static T Get<T>(string path)
    {
        return Host.Find(path).GetComponent<T>();
    }

    protected static void NoErrors()
    {
        Assert.Empty(Engine.Errors);
    }
}
