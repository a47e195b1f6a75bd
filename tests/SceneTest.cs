using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a clean run of the start's scene: no saved prefs, fresh engine state, the first frame done.
/// </summary>
public abstract class SceneTest
{
    protected const float Frame = 1f / 60f;

    protected SceneTest()
    {
        PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "scene-test-playerprefs.json");
        PlayerPrefs.DeleteAll();
        Application.platform = RuntimePlatform.LinuxPlayer;
        Restart();
    }

    /// <summary>A new start, with the prefs as the last run left them.</summary>
    protected static void Restart()
    {
        Engine.Clear();
        AdinCube.Banner.shownAt = null;
        Scene.Load();
        Engine.Frame(Frame);
    }

    protected static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += Frame)
            Engine.Frame(Frame);
    }
}
