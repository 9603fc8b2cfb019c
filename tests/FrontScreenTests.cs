/*
 * Drives the game's front screens through the engine host and checks what a player would see: the
 * menu intro, the title buttons, the level carousel, the settings and store pages, language choice
 * and the back key. Each test starts with Play.Load or Scenes.Boot and acts through the Commands
 * helpers. Time moves forward in seconds with Engine.Run or by one frame with Engine.Step. The
 * test then reads object state, PlayerPrefs and static fields. Tests that change shared statics
 * (Screen.width, the paid answer of Purchaser, the language index) restore them in finally blocks
 * so later tests start from the defaults.
 */
using UnityEngine;
using Xunit;

public class FrontScreenTests
{
    [Fact]
    public void PlayReachesLevelSelectionThroughTheLoadingOverlay()
    {
        Play.Load("menu");
        // Right after loading, the title is expected at zero scale and the menu panel two units
        // up; after two seconds of frames both sit at their resting values and the brush has
        // turned away from zero.
        Assert.Equal(Vector3.zero, Engine.Find("title").transform.localScale);
        Assert.Equal(2, Engine.Find("MenuPanel").transform.position.y);
        Engine.Run(2);
        Assert.Equal(Vector3.one, Engine.Find("title").transform.localScale);
        // Compared to three decimals, since an animated value need not land exactly on zero.
        Assert.Equal(0, Engine.Find("MenuPanel").transform.position.y, 3);
        Assert.NotEqual(0, Engine.Find("brush").transform.eulerAngles.z);
        Assert.Contains("reached Menu level 0", AdsManager.Instance.requests);
        Commands.Tap("play");
        // The overlay is found by the "(Clone)" suffix an instantiated copy carries. It must show
        // at once on the tap, and one frame later the scene has changed and the overlay is hidden.
        GameObject overlay = Engine.Find("Canvas_Loading(Clone)");
        Assert.True(overlay.activeInHierarchy);
        Engine.Step();
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Assert.False(overlay.activeInHierarchy);
        Play.Load("menu");
        // The second pass adds a Loading component first, so the overlay and the scene change must
        // still happen when one already exists.
        new GameObject("Loading").AddComponent<Loading>();
        Commands.Tap("play");
        Assert.True(Engine.Find("Canvas_Loading(Clone)").activeInHierarchy);
        Engine.Step();
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }

    [Fact]
    public void TitleButtonsGiveFeedbackAndPlayMoreAsksForMoreGames()
    {
        // The play more button's x depends on screen width: at 1600 pixels it is expected at 7.5.
        // The finally block puts back the 1280 default that other tests expect.
        Screen.width = 1600;
        try
        {
            Play.Load("menu");
            Engine.Run(2);
            Assert.Equal(7.5f, Engine.Find("play more").transform.position.x, 3);
        }
        finally
        {
            Screen.width = 1280;
        }
        foreach (string button in new[] { "play more", "img2" })
        {
            // Each button is pressed at its own screen point. Held for 0.3 s it must shrink below
            // 0.95, and a second after release its scale is back to 1 within two decimals.
            Vector3 p = Camera.main.WorldToScreenPoint(Engine.Find(button).transform.position);
            Engine.SetPointer(p, true);
            Engine.Run(0.3f);
            Assert.True(Engine.Find(button).transform.localScale.x < 0.95f);
            Engine.SetPointer(p, false);
            Engine.Run(1);
            Assert.Equal(1, Engine.Find(button).transform.localScale.y, 2);
        }
        Assert.Contains("more games", AdsManager.Instance.requests);
    }

    [Fact]
    public void CarouselStepsThroughLevelsAndStopsAtBothEnds()
    {
        Play.Load("LevelSelection");
        Engine.Run(2);
        Assert.Equal("Level 1", Play.Text("levelNo"));
        // A left swipe moves to the next level; currentLevel is zero-based, so Level 2 gives 1,
        // and with fresh prefs that level shows the lock sprite.
        Commands.Swipe("left");
        Assert.Equal("Level 2", Play.Text("levelNo"));
        Assert.Equal(1, LevelsManager.currentLevel);
        Assert.Equal("lock", Play.Get<SpriteRenderer>("play_LS").sprite.name);
        // The new slide's first child starts flat (y scale 0) and grows to full height within two
        // seconds.
        Assert.Equal(0, Engine.Find("slide2").transform.GetChild(0).localScale.y);
        Engine.Run(2);
        Assert.Equal(1, Engine.Find("slide2").transform.GetChild(0).localScale.y, 2);
        // Swiping right returns to Level 1, and previous there changes nothing, so the carousel
        // stops at the lower end.
        Commands.Swipe("right");
        Commands.Tap("previous");
        Assert.Equal("Level 1", Play.Text("levelNo"));
        Assert.Equal("unlock", Play.Get<SpriteRenderer>("play_LS").sprite.name);
    }

    [Fact]
    public void CarouselStartsOnTheHighestUnlockedLevel()
    {
        Scenes.Boot("LevelSelection");
        // Unlocking every level before the first frame makes the carousel open on Level 24. Next
        // there leaves it in place, with currentLevel 23.
        LevelSelection.UnlockAllLevels();
        Engine.Step();
        Assert.Equal("Level 24", Play.Text("levelNo"));
        Commands.Tap("next");
        Assert.Equal("Level 24", Play.Text("levelNo"));
        Assert.Equal(23, LevelsManager.currentLevel);
    }

    [Fact]
    public void PlayStartsOnlyAnUnlockedLevel()
    {
        Play.Load("LevelSelection");
        Engine.Run(2);
        // Level 2 is locked, so play leaves the scene unchanged after a second. Back on Level 1
        // the same tap loads InGame one frame later, with currentLevel 0.
        Commands.Tap("next");
        Commands.Tap("play_LS");
        Engine.Run(1);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Commands.Tap("previous");
        Engine.Run(2);
        Commands.Tap("play_LS");
        Engine.Step();
        Assert.Equal("InGame", Application.loadedLevelName);
        Assert.Equal(0, LevelsManager.currentLevel);
    }

    [Fact]
    public void SettingsSwitchSoundAndMusicForLaterScenesAndRuns()
    {
        // Both loads share this temp prefs file, so the second load shows whether the settings
        // were saved.
        string prefs = System.IO.Path.GetTempFileName();
        Play.Load("LevelSelection", prefs);
        Commands.Press("LevelSelection", "ShowSettings");
        Engine.Run(1);
        Assert.True(Engine.Find("Settings").activeSelf);
        Assert.True(Engine.Find("tint").activeSelf);
        Assert.True(Play.Get<UnityEngine.UI.Image>("blackbg").enabled);
        Commands.Press("Settings", "OnOffMusic");
        Commands.Press("Settings", "OnOffSound");
        Assert.True(RPlayer.obj.MUSICSOURCE.mute);
        Assert.Equal("soundOff", Play.Get<UnityEngine.UI.Image>("soundBtn").overrideSprite.name);
        Commands.Tap("play_LS");
        Engine.Step();
        // In the next scene the music must be silent, either muted or stopped, and sound stays
        // off.
        Assert.True(RPlayer.obj.MUSICSOURCE.mute || !RPlayer.obj.MUSICSOURCE.isPlaying);
        Assert.True(RPlayer.ismutesound);
        Play.Load("LevelSelection", prefs);
        // Reloaded from the same file, music is not playing at start and its button shows
        // musicOff; turning it on starts playback again.
        Assert.False(RPlayer.obj.MUSICSOURCE.isPlaying);
        Commands.Press("LevelSelection", "ShowSettings");
        Assert.Equal("musicOff", Play.Get<UnityEngine.UI.Image>("musicBtn").overrideSprite.name);
        Commands.Press("Settings", "OnOffMusic");
        Assert.True(RPlayer.obj.MUSICSOURCE.isPlaying);
        Commands.Press("Settings", "CloseMe");
        // Closing takes time, so half a second passes before Settings counts as inactive.
        Engine.Run(0.5f);
        Assert.False(Engine.Find("Settings").activeSelf);
        Commands.Press("LevelSelection", "ShowSettings");
        Commands.Press("Settings", "GoHome");
        Engine.Step();
        Assert.Equal("menu", Application.loadedLevelName);
        System.IO.File.Delete(prefs);
    }

    [Fact]
    public void StoreShowsSavedPricesAndOnlyAPaidUnlockAllUnlocksLevels()
    {
        Scenes.Boot("LevelSelection");
        // The no-ads price is saved before the first frame, so the store shows it; unlock-all has
        // no saved price and shows an empty string.
        PlayerPrefs.SetString("noads", "$0.99");
        Engine.Step();
        Commands.Press("LevelSelection", "ShowStore");
        Assert.Equal("$0.99", Play.Text("noadsPrice"));
        Assert.Equal("", Play.Text("unlockallPrice"));
        Commands.Press("Store", "BuyItem", 1);
        // Without a paid answer, buying item 1 leaves LevelStats index 5 at 0.
        Assert.Equal(0, PlayerPrefsX.GetIntArray("LevelStats")[5]);
        Purchaser.Instance.AnswerPaid(true);
        try
        {
            // With purchases answering paid, item 7 must not set UnlockAll. Item 1 sets it and
            // leaves no LevelStats entry at 0. The finally block restores the unpaid answer.
            Commands.Press("Store", "BuyItem", 7);
            Assert.Equal(0, PlayerPrefs.GetInt("UnlockAll"));
            Commands.Press("Store", "BuyItem", 1);
        }
        finally
        {
            Purchaser.Instance.AnswerPaid(false);
        }
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockAll"));
        Assert.DoesNotContain(0, PlayerPrefsX.GetIntArray("LevelStats"));
    }

    [Fact]
    public void PickingALanguageChangesEveryObserverAndIsKept()
    {
        Play.Load("LevelSelection");
        Commands.Press("LevelSelection", "ShowSettings");
        try
        {
            // Picking option 1 must retranslate every text already shown and save the index under
            // LanguageIndex.
            Commands.Pick("language", 1);
            Assert.Equal("Ajustes", Play.Get<TextMesh>("settingsTitle").text);
            Assert.Equal("Música", Play.Get<TextMesh>("musicLabel").text);
            Assert.Equal(1, PlayerPrefs.GetInt("LanguageIndex"));
            // An unknown language name leaves the current index at 1.
            LanguageHandler.Instance.SetLanguageIndex("Klingon");
            Assert.Equal(1, LanguageHandler.currentLanguageIndex);
            Commands.Press("LevelSelection", "ShowStore");
            // Sprite names carry the language index as a suffix, as in storeTitle1 and title1, and
            // the choice survives loading the menu.
            Assert.Equal("storeTitle1", Play.Get<UnityEngine.UI.Image>("storeTitle").sprite.name);
            Play.Load("menu");
            Assert.Equal("Jugar", Play.Get<TextMesh>("playLabel").text);
            Assert.Equal("title1", Play.Get<SpriteRenderer>("title").sprite.name);
        }
        finally
        {
            // The index is static, so it is reset for the tests that follow.
            LanguageHandler.currentLanguageIndex = 0;
        }
    }

    [Fact]
    public void BackKeyClosesTheNewestPageThenStepsBackAScene()
    {
        Play.Load("LevelSelection");
        // Settings and then Store are opened. Escape closes only the newer one, leaving _Settings
        // in the page string and the scene unchanged.
        Commands.Press("LevelSelection", "ShowSettings");
        Commands.Press("LevelSelection", "ShowStore");
        Engine.Run(1);
        Commands.Key("escape");
        Engine.Run(0.5f);
        Assert.False(Engine.Find("Store").activeSelf);
        Assert.Equal("_Settings", BackNavController.pageNavigationStr);
        Assert.Equal("LevelSelection", Application.loadedLevelName);
        Commands.Key("escape");
        Commands.Press("LevelSelection", "ShowSettings");
        Engine.Run(0.5f);
        Assert.True(Engine.Find("Settings").activeSelf);
        // With only Settings open, the first escape closes it and the second steps back from
        // LevelSelection to menu. From level 0, escape returns to LevelSelection.
        Commands.Key("escape");
        Commands.Key("escape");
        Engine.Step();
        Assert.Equal("menu", Application.loadedLevelName);
        Play.Level(0);
        Commands.Key("escape");
        Engine.Step();
        Assert.Equal("LevelSelection", Application.loadedLevelName);
    }
}
