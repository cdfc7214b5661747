using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host on a PlayerPrefs file of its own and plays typed commands.</summary>
public abstract class GameTest : IDisposable
{
    readonly string prefsPath = Path.GetTempFileName();
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest() => Console.SetOut(output);

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefsPath);
    }

    /// <summary>A fresh start of the program, with these saved values ("Key=value" lines).</summary>
    protected void Start(params string[] prefs)
    {
        File.WriteAllLines(prefsPath, prefs);
        PlayerPrefs.path = prefsPath;
        Host.Start();
    }

    protected void Play(params string[] commands)
    {
        foreach (var command in commands) Host.Execute(command);
    }

    protected string Output => output.ToString();
    protected static GameObject Find(string name) => Host.Find(name);
    protected static string Show(string name) => Host.Show(Host.Find(name));
    protected static T Get<T>(string name) => Host.Find(name).GetComponent<T>();

    protected int Saved(string key) =>
        File.ReadAllLines(prefsPath).Where(l => l.StartsWith(key + "=")).Select(l => int.Parse(l.Substring(key.Length + 1))).Single();

    /// <summary>MainStage with the first tap played: the run is on.</summary>
    protected void StartRun(params string[] prefs)
    {
        Start(prefs);
        Play("scene MainStage", "wait 0.1", "tap InputPanel");
    }
}
