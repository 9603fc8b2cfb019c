/*
 * Turns one typed command line into simulated pointer, key and UI actions, or into a line of
 * object state. Program's console loop calls Run, and it catches the argument, index and format
 * exceptions thrown here for bad input. Run chooses the action by the first word. The touch
 * helpers find the object and convert its world position to a screen point with the main camera.
 * They then drive Engine's pointer and call Engine.Step after each down, move and up. Show only
 * reads state and is the one command that returns text.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's touches and looks, as the typed commands ask for them.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Runs one command line and returns what it prints.
    /// </summary>
    public static string Run(string line)
    {
        // Splitting on single spaces keeps each word as typed. A missing argument makes words[1]
        // or words[2] throw IndexOutOfRangeException, which Program reports.
        string[] words = line.Trim().Split(' ');
        // rest is the whole line after the command word, so tap and show accept names with spaces:
        // "tap play more" gives rest "play more". Drag, press and pick read single words only.
        string rest = line.Trim().Substring(words[0].Length).Trim();
        switch (words[0])
        {
            case "tap": Tap(rest); return null;
            // "drag a b 2" holds the pointer over b for 2 seconds before release; without a fourth
            // word it holds for 1.
            case "drag": Drag(words[1], words[2], words.Length > 3 ? Number(words[3]) : 1); return null;
            case "swipe": Swipe(words[1]); return null;
            case "press": Press(words[1], words[2], words.Length > 3 ? words[3] : null); return null;
            case "pick": Pick(words[1], int.Parse(words[2])); return null;
            case "key": Key(words[1]); return null;
            case "wait": Engine.Run(Number(words[1])); return null;
            case "show": return Show(rest);
            default: return "unknown command: " + words[0];
        }
    }

    static float Number(string text)
    {
        // The invariant culture makes "0.5" parse the same under any machine locale; text that is
        // not a number throws FormatException.
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static GameObject Active(string name)
    {
        // GameObject.Find returns only active objects, so the touch commands fail with a message
        // for a hidden object.
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            throw new System.ArgumentException("no active object " + name);
        }
        return go;
    }

    static Vector3 ScreenPoint(GameObject go)
    {
        // Dropping z keeps camera depth out of the pointer, which takes only the x and y pixel
        // position.
        Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
        return new Vector3(p.x, p.y, 0);
    }

    /// <summary>
    /// Pointer down over the object, up three frames later.
    /// </summary>
    public static void Tap(string name)
    {
        Vector3 p = ScreenPoint(Active(name));
        Engine.SetPointer(p, true);
        for (int i = 0; i < 3; i++)
        {
            Engine.Step();
        }
        Engine.SetPointer(p, false);
        Engine.Step();
    }

    /// <summary>
    /// Pointer down over the object, moved onto the target over a third of a second, held there,
    /// released.
    /// </summary>
    public static void Drag(string name, string target, float seconds = 1)
    {
        Vector3 from = ScreenPoint(Active(name));
        Vector3 to = ScreenPoint(Active(target));
        Engine.SetPointer(from, true);
        Engine.Step();
        // Twenty steps with t = i / 20 run from 0.05 to 1 of the way, so the last move lands
        // exactly on the target; at i = 10 the pointer is halfway.
        for (int i = 1; i <= 20; i++)
        {
            Engine.SetPointer(Vector3.Lerp(from, to, i / 20f), true);
            Engine.Step();
        }
        Engine.Run(seconds);
        Engine.SetPointer(to, false);
        Engine.Step();
    }

    /// <summary>
    /// A 300 pixel horizontal drag across the top of the screen.
    /// </summary>
    public static void Swipe(string direction)
    {
        // Any direction other than "left" swipes right.
        float sign = direction == "left" ? -1 : 1;
        // The start is offset by half the 300 pixel run against the direction, which centres the
        // swipe. On a 1000 pixel wide screen a right swipe runs from x 350 to 650, at 80% of the
        // height.
        Vector3 from = new Vector3(Screen.width / 2f - sign * 150, Screen.height * 0.8f, 0);
        Engine.SetPointer(from, true);
        Engine.Step();
        for (int i = 1; i <= 10; i++)
        {
            Engine.SetPointer(from + Vector3.right * (sign * 30 * i), true);
            Engine.Step();
        }
        Engine.SetPointer(from + Vector3.right * (sign * 300), false);
        Engine.Step();
    }

    /// <summary>
    /// What a UI button wired in the scene does: the method sent to the object's scripts.
    /// </summary>
    public static void Press(string name, string method, object argument = null)
    {
        GameObject go = Engine.Find(name);
        if (go == null)
        {
            throw new System.ArgumentException("no object " + name);
        }
        // RequireReceiver turns a method name that no script on the object has into an error
        // rather than a silent no-op. The argument is the fourth word as a string, or null.
        go.SendMessage(method, argument, SendMessageOptions.RequireReceiver);
        Engine.Step();
    }

    public static void Pick(string name, int index)
    {
        // Setting value through Dropdown fires its onValueChanged listeners, such as the language
        // handler wired in LevelSelectionScene.
        Active(name).GetComponent<Dropdown>().value = index;
        Engine.Step();
    }

    public static void Key(string key)
    {
        if (key != "escape")
        {
            throw new System.ArgumentException("unknown key " + key);
        }
        Engine.PressKey(KeyCode.Escape);
        Engine.Step();
    }

    /// <summary>
    /// The object's state and what it shows or plays.
    /// </summary>
    public static string Show(string name)
    {
        // The object is looked up without Active, which throws for inactive objects. A missing
        // object gives a line of text instead of an exception.
        GameObject go = Engine.Find(name);
        if (go == null)
        {
            return name + ": no such object";
        }
        Transform t = go.transform;
        List<string> parts = new List<string>();
        parts.Add(name + ": " + (go.activeInHierarchy ? "active" : "inactive"));
        parts.Add("position " + t.position + " scale " + t.localScale + " rotation " + t.eulerAngles.z.ToString("0.0", CultureInfo.InvariantCulture));
        foreach (Text text in go.GetComponentsInChildren<Text>())
        {
            // A Text on the object itself is listed without a name; child texts are prefixed with
            // their own object's name.
            parts.Add((text.gameObject == go ? "" : text.name + " ") + "text \"" + text.text + "\"");
        }
        foreach (RawImage check in go.GetComponentsInChildren<RawImage>())
        {
            // A RawImage counts as hidden only when its local scale is exactly zero.
            parts.Add(check.name + (check.transform.localScale == Vector3.zero ? " hidden" : " shown"));
        }
        foreach (TextMesh text in go.GetComponents<TextMesh>())
        {
            parts.Add("text \"" + text.text + "\"");
        }
        foreach (Image image in go.GetComponents<Image>())
        {
            // When overrideSprite is set, it is reported in place of sprite.
            parts.Add("image " + (image.overrideSprite ?? image.sprite) + (image.enabled ? "" : " (hidden)"));
        }
        foreach (Renderer renderer in go.GetComponents<Renderer>())
        {
            // Sprite renderers get an extra sprite and colour entry, and every renderer still gets
            // its material line.
            SpriteRenderer sprite = renderer as SpriteRenderer;
            if (sprite != null)
            {
                parts.Add("sprite " + sprite.sprite + " color " + sprite.color);
            }
            parts.Add("material " + Engine.Describe(renderer));
        }
        foreach (AudioSource source in go.GetComponentsInChildren<AudioSource>())
        {
            parts.Add(source.name + " " + source.clip + (source.isPlaying ? " playing" : " stopped") + (source.mute ? " muted" : ""));
        }
        foreach (ParticleSystem particles in go.GetComponents<ParticleSystem>())
        {
            parts.Add("particles " + particles.particleCount);
        }
        foreach (DeseaseType desease in go.GetComponents<DeseaseType>())
        {
            parts.Add("strength " + desease.myStrength);
        }
        return string.Join("; ", parts);
    }
}
