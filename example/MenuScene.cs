/*
 * Builds the title screen in code: a Menu script on MenuPanel holds the title, the play button and
 * the decorative pictures, and a More button sits at the top right.
 */
using UnityEngine;

/// <summary>
/// The title screen, as the editor would have saved it.
/// </summary>
public static class MenuScene
{
    public static void Build()
    {
        Scenes.Basics();
        GameObject panel = Scenes.Obj("MenuPanel", null, 0, 0);
        Menu menu = panel.AddComponent<Menu>();
        menu.title = Scenes.Obj("title", panel, 0, 3);
        SpriteeObserver titleArt = menu.title.AddComponent<SpriteeObserver>();
        titleArt.key = "title";
        // Picture returns the title's SpriteRenderer, which becomes the observer's target; under
        // the key title it has three sprites to choose from.
        titleArt.targetImg = Scenes.Picture(menu.title);
        titleArt.sourceSprites = Scenes.Pictures("title", 3);
        menu.playBtn = Scenes.Button("play", panel, 0, -1);
        Scenes.Words("playLabel", menu.playBtn, "play");
        menu.playCirc = Scenes.Obj("playCirc", panel, 0, -1, 0.5f);
        Scenes.Picture(menu.playCirc);
        menu.brush = Scenes.Obj("brush", panel, -5, 0);
        Scenes.Picture(menu.brush);
        menu.img1 = Scenes.Obj("img1", panel, -5, -3);
        Scenes.Picture(menu.img1);
        menu.img2 = Scenes.Obj("img2", panel, 5, -3);
        Scenes.Picture(menu.img2);
        // img2 alone of the pictures gets a collider, alongside its mouseDownEffect.
        Scenes.Box(menu.img2, 1, 1);
        menu.img2.AddComponent<mouseDownEffect>();
        // The name contains a space, which tap accepts because it takes the rest of the line.
        GameObject more = Scenes.Button("play more", panel, 6, 3.5f);
        more.AddComponent<adjustToScreen>().ShouldScale = true;
    }
}
