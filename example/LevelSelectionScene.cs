/*
 * Builds the level selection scene in code. LevelSelection gets three slides, a play button, lock
 * and unlock sprites and a level title text, and also keeps the settings and store buttons. The
 * settings and store pages are made at the scene root with z -2, in front of the carousel. Their
 * scripts receive their buttons as arrays whose order is set here.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level carousel with its settings and store pages, as the editor would have saved them.
/// </summary>
public static class LevelSelectionScene
{
    public static void Build()
    {
        Scenes.Basics();
        GameObject root = Scenes.Obj("LevelSelection", null, 0, 0);
        LevelSelection selection = root.AddComponent<LevelSelection>();
        selection.blackPatch = Scenes.Picture(Scenes.Obj("blackPatch", root, 0, 0, -1));
        selection.slideContainer = Scenes.Obj("slides", root, 0, 0);
        for (int i = 0; i < 3; i++)
        {
            Slide(selection.slideContainer, i);
        }
        // The play button is a sprite button with a collider, while settings and store are UI
        // buttons, acted on through press.
        selection.PlayBtn = Scenes.Button("play_LS", root, 0, -2.5f);
        selection.lockTexture = new Sprite("lock");
        selection.unlockTexture = new Sprite("unlock");
        selection.levelNo = Scenes.Obj("levelNo", root, 0, 3.5f);
        selection.levelName = selection.levelNo.AddComponent<Text>();
        selection.settingsBtn = Scenes.UiButton("settings", root, -7, 4);
        selection.StoreBtn = Scenes.UiButton("store", root, 7, 4);
        // next and previous are sprite buttons that are not stored on LevelSelection.
        Scenes.Button("next", root, 6, 0);
        Scenes.Button("previous", root, -6, 0);
        Settings();
        Store();
    }

    static void Slide(GameObject container, int i)
    {
        // Slides sit 8 units apart inside the container, at x 0, 8 and 16.
        GameObject slide = Scenes.Obj("slide" + (i + 1), container, 8 * i, 0);
        slide.AddComponent<LevelObject>();
        foreach (string part in new[] { "tree", "House", "ambulence", "shadow", "ground", "cloud", "sign" })
        {
            // Each slide has seven pictures, with ground at y -1 and the rest at y 1; the creation
            // order fixes the child indices.
            Scenes.Picture(Scenes.Obj(part, slide, 0, part == "ground" ? -1 : 1));
        }
        // Child 6 is the sign, the last of the seven pictures.
        slide.transform.GetChild(6).gameObject.tag = "noMove";
    }

    static void Settings()
    {
        GameObject page = Scenes.Obj("Settings", null, 0, 0, -2);
        SettingsPage settings = page.AddComponent<SettingsPage>();
        Scenes.Words("settingsTitle", page, "settings");
        GameObject music = Scenes.UiButton("musicBtn", page, -2, 1);
        GameObject sound = Scenes.UiButton("soundBtn", page, 2, 1);
        Scenes.Words("musicLabel", music, "music");
        Scenes.Words("soundLabel", sound, "sound");
        GameObject close = Scenes.UiButton("close", page, 2, -1);
        close.AddComponent<JellyScaleLoop>();
        // The order of btns is music, sound, home, close.
        settings.btns = new[] { music, sound, Scenes.UiButton("home", page, -2, -1), close };
        settings.musicBtnImage = music.GetComponent<Image>();
        settings.soundBtnImage = sound.GetComponent<Image>();
        settings.onMTexture = new Sprite("musicOn");
        settings.offMTexure = new Sprite("musicOff");
        settings.onSTexture = new Sprite("soundOn");
        settings.offSTexture = new Sprite("soundOff");
        GameObject language = Scenes.Obj("language", page, 0, -3);
        Dropdown dropdown = language.AddComponent<Dropdown>();
        // The option order sets the indices that pick uses: 0 English, 1 Español, 2 Français, so
        // "pick language 1" chooses Español.
        foreach (string name in new[] { "English", "Español", "Français" })
        {
            dropdown.options.Add(new Dropdown.OptionData(name));
        }
        dropdown.captionText = Scenes.Label("caption", language, 0, 0);
        // The caption starts at English, option 0.
        dropdown.captionText.text = "English";
        SelectLanguageHandler handler = language.AddComponent<SelectLanguageHandler>();
        handler.dropDownListMultiLanguage = dropdown;
        // The listener ignores the new index and calls SelectLanguage, which reaches the dropdown
        // through dropDownListMultiLanguage.
        dropdown.onValueChanged.AddListener(value => handler.SelectLanguage());
    }

    static void Store()
    {
        GameObject page = Scenes.Obj("Store", null, 0, 0, -2);
        StorePage store = page.AddComponent<StorePage>();
        GameObject title = Scenes.Obj("storeTitle", page, 0, 3);
        ImageObserver titleArt = title.AddComponent<ImageObserver>();
        titleArt.key = "store";
        titleArt.targetImg = title.AddComponent<Image>();
        // There are three title sprites, storeTitle0 to storeTitle2, the same count as the
        // dropdown's languages.
        titleArt.sourceSprites = Scenes.Pictures("storeTitle", 3);
        GameObject noAds = Scenes.UiButton("noads", page, -2, 0);
        GameObject unlockAll = Scenes.UiButton("unlockall", page, 2, 0);
        store.NoAdsTxt = Scenes.Label("noadsPrice", noAds, 0, -0.6f);
        store.UnlockAllTxt = Scenes.Label("unlockallPrice", unlockAll, 0, -0.6f);
        // texts holds the same two price labels as NoAdsTxt and UnlockAllTxt.
        store.texts = new[] { store.NoAdsTxt, store.UnlockAllTxt };
        store.btns = new[] { noAds, unlockAll, Scenes.UiButton("close", page, 0, -2) };
    }
}
