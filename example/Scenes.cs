using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part: registers the scenes and the Canvas_Loading prefab, and makes the pieces that
/// every scene holds. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// A fresh engine with the game's scenes; the scene loads at the next frame.
    /// </summary>
    public static void Boot(string scene, string prefsFile = null)
    {
        Engine.Reset(prefsFile);
        Engine.RegisterPrefab(new GameObject("Canvas_Loading"));
        Engine.RegisterScene("menu", MenuScene.Build);
        Engine.RegisterScene("LevelSelection", LevelSelectionScene.Build);
        Engine.RegisterScene("InGame", InGameScene.Build);
        Application.LoadLevelAsync(scene);
    }

    public static GameObject Obj(string name, GameObject parent, float x, float y, float z = 0)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.parent = parent.transform;
        }
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    public static SpriteRenderer Picture(GameObject go)
    {
        SpriteRenderer r = go.AddComponent<SpriteRenderer>();
        r.sprite = new Sprite(go.name);
        return r;
    }

    public static Sprite[] Pictures(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite(name + i);
        }
        return sprites;
    }

    public static BoxCollider Box(GameObject go, float width, float height, float depth = 1)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = new Vector3(width, height, depth);
        return box;
    }

    /// <summary>
    /// A sprite button that the touch feedback script answers.
    /// </summary>
    public static GameObject Button(string name, GameObject parent, float x, float y)
    {
        GameObject go = Obj(name, parent, x, y);
        Picture(go);
        Box(go, 1.5f, 1);
        go.AddComponent<ClicksController>();
        return go;
    }

    /// <summary>
    /// A UI button: an image that a wired press acts on.
    /// </summary>
    public static GameObject UiButton(string name, GameObject parent, float x, float y)
    {
        GameObject go = Obj(name, parent, x, y);
        go.AddComponent<Image>().sprite = new Sprite(name);
        return go;
    }

    public static Text Label(string name, GameObject parent, float x, float y)
    {
        return Obj(name, parent, x, y).AddComponent<Text>();
    }

    /// <summary>
    /// A world text that shows the language's text for key.
    /// </summary>
    public static void Words(string name, GameObject parent, string key)
    {
        GameObject go = Obj(name, parent, 0, 0.6f);
        TextObserver observer = go.AddComponent<TextObserver>();
        observer.key = key;
        observer.textHolder = go.AddComponent<TextMesh>();
    }

    /// <summary>
    /// What every scene holds: the camera, the sound player and the back key's controller.
    /// </summary>
    public static void Basics()
    {
        Camera();
        Sound();
        Navigation();
    }

    static void Camera()
    {
        Obj("Main Camera", null, 0, 0, -10).AddComponent<Camera>();
    }

    static void Sound()
    {
        GameObject go = Obj("RPlayer", null, 0, 0);
        RPlayer player = go.AddComponent<RPlayer>();
        player.MUSICSOURCE = Obj("music", go, 0, 0).AddComponent<AudioSource>();
        player.SOUNDSOURCE = Obj("sound", go, 0, 0).AddComponent<AudioSource>();
        player.SOURCE3 = Obj("source3", go, 0, 0).AddComponent<AudioSource>();
        player.SOURCE4 = Obj("source4", go, 0, 0).AddComponent<AudioSource>();
        player.SOURCE5 = Obj("source5", go, 0, 0).AddComponent<AudioSource>();
        player.SOURCE6 = Obj("source6", go, 0, 0).AddComponent<AudioSource>();
        player.bg_music_clip = new AudioClip("bgMusic", 60);
        player.soundclips = Clips("click", "lightSwitch", "napkin", "drill", "water", "waterCollect", "toolSelect", "toothHole", "toothRemove", "blackRemove", "brush", "star");
        player.source3clips = Clips("levelComplete", "blink", "cheer1", "cheer2", "cheer3");
        player.source6clips = Clips("click");
    }

    static AudioClip[] Clips(params string[] names)
    {
        return System.Array.ConvertAll(names, n => new AudioClip(n, 0.5f));
    }

    /// <summary>
    /// The back key's controller with its tint, and the shared page backdrop.
    /// </summary>
    static void Navigation()
    {
        GameObject tint = Obj("tint", null, 0, 0, -1.5f);
        tint.SetActive(false);
        Obj("BackNav", null, 0, 0).AddComponent<BackNavController>().tintImage = tint;
        GameObject backdrop = Obj("blackbg", null, 0, 0, -1.6f);
        backdrop.AddComponent<Image>();
        backdrop.AddComponent<Showblackbg>();
    }
}
