using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a scene through the example's own builders; tests drive it with the example's commands.
/// </summary>
static class Play
{
    public static void Load(string scene, string prefsFile = null)
    {
        Scenes.Boot(scene, prefsFile);
        Engine.Step();
    }

    /// <summary>
    /// InGame on level index, past its intro.
    /// </summary>
    public static void Level(int index, float seconds = 0.5f)
    {
        LevelsManager.currentLevel = index;
        Load("InGame");
        Engine.Run(seconds);
    }

    public static T Get<T>(string name) where T : class
    {
        return Engine.Find(name).GetComponent<T>();
    }

    public static string Text(string name)
    {
        return Engine.Find(name).GetComponentInChildren<UnityEngine.UI.Text>().text;
    }

    /// <summary>
    /// Taps a locked tool, which asks for a rewarded video, and completes the video as the ad
    /// network would.
    /// </summary>
    public static void Unlock(string tool)
    {
        Commands.Tap(tool);
        AdsManager.Instance.RewardedVideoCompleted();
    }

    /// <summary>
    /// Presses over the object and moves the held pointer onto a point of the world; returns that
    /// point on the screen, for the release.
    /// </summary>
    public static Vector3 Hold(string name, Vector3 world)
    {
        Engine.SetPointer(Camera.main.WorldToScreenPoint(Engine.Find(name).transform.position), true);
        Engine.Run(0.1f);
        Vector3 to = Camera.main.WorldToScreenPoint(world);
        Engine.SetPointer(to, true);
        return to;
    }
}
