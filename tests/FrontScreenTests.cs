using UnityEngine;
using Xunit;

public class FrontScreenTests
{
    [Fact]
    public void FinishingALevelSavesTheNextAsUnlocked()
    {
        Play.Load("LevelSelection");
        LevelSelection.SelectedLevel = 0;
        LevelSelection.UnlockNextLevel();
        Assert.Equal(new[] { 1, 1, 0 }, PlayerPrefsX.GetIntArray("LevelStats")[0..3]);
        Assert.Equal(1, LevelSelection.SelectedLevel);
    }

    [Fact]
    public void PlayReachesLevelSelectionThroughTheLoadingOverlay()
    {
        Play.Load("menu");
        Engine.Run(2);
        Assert.Contains("reached Menu level 0", AdsManager.Instance.requests);
        Commands.Tap("play");
        GameObject overlay = Engine.Find("Canvas_Loading(Clone)");
        Assert.True(overlay.activeInHierarchy);
        Engine.Step();
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Assert.False(overlay.activeInHierarchy);
    }
}
