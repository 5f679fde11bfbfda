using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary> Starts a test from an empty scene, as the start does, and runs its frames </summary>
public static class Host
{
    public const float frameTime = 1f / 30f;

    /// <summary> Loads a scene that build makes, with the test's changes, and runs its first frame </summary>
    public static void load(Action build, Action change = null)
    {
        Engine.Reset();
        Scenes.register();
        Engine.AddScene("Test", () =>
        {
            build();
            if (change != null) change();
        });
        SceneManager.LoadScene("Test");
        step(1);
    }

    public static void step(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Step(frameTime);
    }

    public static StringWriter captureLog()
    {
        StringWriter log = new StringWriter();
        Console.SetError(log);
        return log;
    }

    public static T[] children<T>(Component parent)
    {
        return Enumerable.Range(0, parent.transform.childCount).Select(i => parent.transform.GetChild(i).GetComponent<T>()).Where(c => c != null).ToArray();
    }
}
