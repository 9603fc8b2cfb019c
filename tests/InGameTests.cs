/*
 * Drives the InGame, menu and level-selection scenes through Play and Commands, then checks scene
 * objects, PlayerPrefs, the requests AdsManager records and the clip names on RPlayer's audio
 * sources. Each fact loads its own level with Play.Level, which sets LevelsManager.currentLevel,
 * loads InGame and then runs the given seconds, so later timings count from after that run. Three
 * helpers recur: PanelX for the target panel's slide, Play.Hold with Engine.SetPointer for
 * separate press and release, and Play.Unlock for the rewarded-video path. Play's assembly
 * attribute turns off xUnit parallelization, so facts never share a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InGameTests
{
    /// <summary>
    /// Local x of TargetPanel. Facts expect 150 at level start and -25 once it has moved, compared
    /// to two decimals.
    /// </summary>
    static float PanelX()
    {
        return Engine.Find("TargetPanel").transform.localPosition.x;
    }

    [Fact]
    public void LevelStartShowsItsLevelPatientIntroAndToolsThenTheTargets()
    {
        // Only 0.1 s is run so the intro is still showing; Run(4) later shows the panel reaching
        // -25 and no active TargetPop.
        Play.Level(0, 0.1f);
        Assert.True(Engine.Find("Level1").activeSelf);
        Assert.False(Engine.Find("Level2").activeSelf);
        Assert.Single(Engine.Find("Patients").GetComponentsInChildren<InGameChar>());
        // The anchored pattern accepts any of the three names, since the single patient under
        // Patients may be any of them.
        Assert.Matches("^Food court:The junk food that (Max|Ed|Molly) ate have caused", Play.Text("TargetText"));
        Assert.True(Engine.Find("IngameCanvas").activeSelf);
        Assert.True(Engine.Find("Brush").activeSelf);
        Assert.False(Engine.Find("Cleaner").activeSelf);
        Assert.False(Engine.Find("Level1").transform.GetChild(0).gameObject.activeSelf);
        Assert.Contains("reached InGame level 0", AdsManager.Instance.requests);
        Assert.Equal(150, PanelX());
        Engine.Run(4);
        Assert.Equal(-25, PanelX(), 2);
        Assert.Null(GameObject.Find("TargetPop"));
    }

    [Fact]
    public void ToolsLineUpWithTheirSavedLockStatesAndTheBrokenToothHidesItsReplacement()
    {
        // On level 23, Cleaner's child 0 is active and Brush's is not. The unlock fact below shows
        // child 0 is the lock marker.
        Play.Level(23);
        Assert.Equal(-4.8f, Engine.Find("Cleaner").transform.position.x, 3);
        Assert.True(Engine.Find("Cleaner").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Engine.Find("Brush").transform.GetChild(0).gameObject.activeSelf);
        // Level 14 starts with tooth3 hidden and tooth4 shown. TreatmentTests shows tooth3 rising
        // once Teeth3 is pulled.
        Play.Level(14);
        Assert.False(Engine.Find("tooth3").activeSelf);
        Assert.True(Engine.Find("tooth4").activeSelf);
    }

    [Fact]
    public void TargetPageOpensTheGameAfterOneSecond()
    {
        Play.Load("menu");
        new GameObject("TargetPage").AddComponent<TargetPage>();
        // The two runs bracket the scene switch: still menu at 0.9 s, InGame by 1.1 s.
        Engine.Run(0.9f);
        Assert.Equal("menu", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("InGame", Application.loadedLevelName);
    }

    [Fact]
    public void LockedLampAsksForAVideoAndOnceUnlockedTogglesTheLight()
    {
        Play.Level(8, 4);
        Assert.True(Engine.Find("darkness").activeSelf);
        Assert.True(Engine.Find("lampLock").activeSelf);
        Assert.Equal(150, PanelX());
        // While the lamp is locked, a tap only requests a video and the darkness stays.
        // RewardedVideoCompleted clears the lock and stores lightLock as 1.
        Commands.Tap("light_stand");
        Assert.Contains("rewarded video for Unlock", AdsManager.Instance.requests);
        Assert.True(Engine.Find("darkness").activeSelf);
        AdsManager.Instance.RewardedVideoCompleted();
        Assert.False(Engine.Find("lampLock").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("lightLock"));
        Commands.Tap("light_stand");
        Assert.False(Engine.Find("darkness").activeSelf);
        Assert.True(Engine.Find("light").activeSelf);
        Assert.Equal(Color.white, Play.Get<SpriteRenderer>("light_stand").color);
        Assert.Equal("lightSwitch", RPlayer.obj.SOUNDSOURCE.clip.name);
        Engine.Run(1);
        Assert.Equal(-25, PanelX(), 2);
        // A second tap switches back to darkness and a grey stand, and one step is enough for the
        // panel to return to 150.
        Commands.Tap("light_stand");
        Assert.True(Engine.Find("darkness").activeSelf);
        Assert.Equal(Color.grey, Play.Get<SpriteRenderer>("light_stand").color);
        Engine.Step();
        Assert.Equal(150, PanelX());
    }

    [Fact]
    public void DraggedToolFollowsThePointerScaresThePatientAndComesHome()
    {
        Play.Level(0);
        Transform brush = Engine.Find("Brush").transform;
        Vector3 home = brush.position;
        // Hold presses over the brush, runs 0.1 s, moves the held pointer to world (2, 2, 0) and
        // returns that screen point for the release.
        Vector3 to = Play.Hold("Brush", new Vector3(2, 2, 0));
        Engine.Run(1);
        // The brush settles 0.5 above the pointer, at (2, 2.5).
        Assert.Equal(2, brush.position.x, 1);
        Assert.Equal(2.5f, brush.position.y, 1);
        Assert.Equal("detail0", Play.Get<Image>("detailImage").sprite.name);
        Assert.True(Engine.Find("detailImage").activeSelf);
        Assert.Equal(1, Engine.Find("Patients").GetComponentInChildren<Animator>().GetInteger("CharState"));
        Assert.Equal("toolSelect", RPlayer.obj.SOUNDSOURCE.clip.name);
        Engine.SetPointer(to, false);
        Engine.Run(2);
        Assert.True((brush.position - home).magnitude < 0.01f);
        Assert.False(Engine.Find("detailImage").activeSelf);
        Assert.Equal(0, Engine.Find("Patients").GetComponentInChildren<Animator>().GetInteger("CharState"));
    }

    [Fact]
    public void LockedToolAsksForAVideoStaysLockedAndAWatchedVideoUnlocksItForGood()
    {
        // Cleaner is locked on level 9, so dragging it only logs a video request: it stays home
        // and no clone appears.
        Play.Level(9);
        Vector3 home = Engine.Find("Cleaner").transform.position;
        Commands.Drag("Cleaner", "fungus2");
        Assert.Contains("rewarded video for Unlock", AdsManager.Instance.requests);
        Assert.Equal(home, Engine.Find("Cleaner").transform.position);
        Assert.Null(GameObject.Find("Cleaner(Clone)"));
        // The watched video writes 1 at ToolsStatus index 1. After the reload, Cleaner still
        // reports isLock 1, so the unlock outlives the scene.
        AdsManager.Instance.RewardedVideoCompleted();
        Assert.False(Engine.Find("Cleaner").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefsX.GetIntArray("ToolsStatus")[1]);
        Application.LoadLevelAsync("InGame");
        Engine.Step();
        Assert.Equal(1, Engine.Find("Cleaner").GetComponent<DragObjectBase>().isLock);
    }

    [Fact]
    public void CloningToolLeavesAHeldCopyThatGoesAfterRelease()
    {
        Play.Level(9);
        Play.Unlock("Cleaner");
        Vector3 home = Engine.Find("Cleaner").transform.position;
        // The unlocked Cleaner stays put. Its clone follows the pointer instead.
        Vector3 to = Play.Hold("Cleaner", new Vector3(2, 2, 0));
        Engine.Run(1);
        Assert.Equal(home, Engine.Find("Cleaner").transform.position);
        Assert.Equal(2, GameObject.Find("Cleaner(Clone)").transform.position.x, 1);
        // After release the clone's x grows by more than 1 between 0.3 s and 0.7 s, and the clone
        // is gone by 1.1 s.
        Engine.SetPointer(to, false);
        Engine.Run(0.3f);
        float sliding = GameObject.Find("Cleaner(Clone)").transform.position.x;
        Engine.Run(0.4f);
        Assert.True(GameObject.Find("Cleaner(Clone)").transform.position.x > sliding + 1);
        Assert.Equal("napkin", RPlayer.obj.SOUNDSOURCE.clip.name);
        Engine.Run(0.4f);
        Assert.Null(GameObject.Find("Cleaner(Clone)"));
    }

    [Fact]
    public void TargetTilesCountEachAilmentKindAndCheckWhenDone()
    {
        Play.Level(15, 4);
        Assert.Equal("1", Play.Text("Tile0"));
        Assert.Equal("1", Play.Text("Tile1"));
        Assert.Equal("1", Play.Text("Tile3"));
        Assert.Null(Engine.Find("Tile2"));
        Assert.Equal(new[] { "Fluoride Treatment", "Froth in Mouth", "Ice Cube Treatment", "" },
            System.Array.ConvertAll(IngameTarget.instance.LcSummaryTexts, text => text.text));
        // Tile0's RawImage stays at zero scale until its count falls to 0. Three seconds of
        // brushing fungus1 gives "0" and scale one.
        Assert.Equal(Vector3.zero, Engine.Find("Tile0").GetComponentInChildren<RawImage>().transform.localScale);
        Commands.Drag("Brush", "fungus1", 3);
        Assert.Equal("0", Play.Text("Tile0"));
        Assert.Equal(Vector3.one, Engine.Find("Tile0").GetComponentInChildren<RawImage>().transform.localScale);
        Assert.Equal("1", Play.Text("Tile1"));
    }

    [Fact]
    public void ClearingALevelCheersThenOpensLevelCompleteUnlocksTheNextAndReturns()
    {
        LevelSelection.SelectedLevel = 0;
        LevelComplete.Discountval = 3;
        Play.Level(0);
        Commands.Drag("Brush", "fungus1", 3);
        Assert.StartsWith("cheer", RPlayer.obj.SOURCE3.clip.name);
        // The cheer plays at once, but LevelComNew opens only after two seconds, with LevelStats
        // index 1 already set.
        Assert.False(Engine.Find("LevelComNew").activeSelf);
        Engine.Run(2);
        Assert.True(Engine.Find("LevelComNew").activeSelf);
        Assert.Equal(1, PlayerPrefsX.GetIntArray("LevelStats")[1]);
        Engine.Run(2.5f);
        Assert.True(Engine.Find("discount").activeSelf);
        Assert.Contains("reached LevelComplete level 0 after 1 s", AdsManager.Instance.requests);
        // Escape reaches LevelSelection within 0.6 s. The second escape, after UnlockAllLevels,
        // shows Level 24 instead of Level 2.
        Commands.Key("escape");
        Engine.Run(0.6f);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Assert.Equal("Level 2", Play.Text("levelNo"));
        LevelSelection.UnlockAllLevels();
        Application.LoadLevelAsync("LevelSelection");
        Engine.Step();
        Commands.Tap("play_LS");
        Engine.Step();
        LevelComplete.instance.gameObject.SetActive(true);
        Commands.Key("escape");
        Engine.Run(0.6f);
        Assert.Equal("Level 24", Play.Text("levelNo"));
    }

    [Fact]
    public void DiscountIsOfferedOnlyEveryThirdCompletionWithoutUnlockAll()
    {
        LevelComplete.Discountval = 4;
        Play.Level(0);
        Commands.Drag("Brush", "fungus1", 3);
        Engine.Run(3);
        Assert.False(Engine.Find("discount").activeSelf);
        Play.Level(0);
        // UnlockAll is set after loading but before clearing; with it, even Discountval 3 shows no
        // discount.
        PlayerPrefs.SetInt("UnlockAll", 1);
        LevelComplete.Discountval = 3;
        Commands.Drag("Brush", "fungus1", 3);
        Engine.Run(3);
        Assert.False(Engine.Find("discount").activeSelf);
        Commands.Press("LevelComNew", "NextLevel");
        Engine.Step();
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void MusicPlaysAndANewEffectNeverCutsAPlayingOne()
    {
        Play.Level(0);
        Assert.True(RPlayer.obj.MUSICSOURCE.isPlaying);
        Assert.Equal("bgMusic", RPlayer.obj.MUSICSOURCE.clip.name);
        // Brush is ignored while drill still plays; 0.6 s later the same request takes over.
        InGameSounds.instance.PlaySound(InGameSounds.drill);
        InGameSounds.instance.PlaySound(InGameSounds.brush);
        Assert.Equal("drill", RPlayer.obj.SOUNDSOURCE.clip.name);
        Engine.Run(0.6f);
        InGameSounds.instance.PlaySound(InGameSounds.brush);
        Assert.Equal("brush", RPlayer.obj.SOUNDSOURCE.clip.name);
        Assert.True(RPlayer.obj.SOUNDSOURCE.isPlaying);
    }

    [Fact]
    public void SmallBehavioursRunWhereTheScenesUseThem()
    {
        Play.Level(8);
        Transform hint = Engine.Find("lampHint").transform;
        // By 1.5 s, lampHint's x scale is no longer 1 and its colour no longer white.
        Engine.Run(1.5f);
        Assert.NotEqual(1, hint.localScale.x, 3);
        Assert.NotEqual(Color.white, hint.GetComponent<SpriteRenderer>().color);
        Assert.False(Engine.Find("TeethPanel").activeSelf);
        Commands.Press("TeethPanel", "ShowPanel");
        Assert.True(Engine.Find("TeethPanel").activeSelf);
    }
}
