// Stand-in for the iTween tweening library: each call adds a tween component that changes scale,
// position, rotation or colour over "time" seconds after "delay", while its object is active.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only these ease types exist here; iTween has many more, and naming one of those makes
    /// Enum.Parse throw.
    /// </summary>
    public enum EaseType
    {
        linear,
        easeInOutSine,
        easeInBack,
        easeOutBack,
        easeInOutBack,
        easeOutElastic,
        easeOutExpo
    }

    public enum LoopType
    {
        none,
        loop,
        pingPong
    }

    enum Kind
    {
        Scale,
        Position,
        Rotation,
        Punch,
        Shake,
        Color
    }

    string method;
    Kind kind;
    Dictionary<string, object> args;
    float time;
    float delay;
    float elapsed;
    bool begun;
    bool stopped;
    bool islocal;
    bool forward = true;
    EaseType ease;
    LoopType loop;
    Vector3 from;
    Vector3 to;
    Renderer[] renderers;
    Color[] fromColors;
    Color[] toColors;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // An odd trailing argument is dropped here, whereas iTween's Hash logs an error and
        // returns null.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args) { Add(target, args, "ScaleTo", Kind.Scale, false); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Add(target, args, "ScaleFrom", Kind.Scale, true); }
    public static void MoveTo(GameObject target, Hashtable args) { Add(target, args, "MoveTo", Kind.Position, false); }
    public static void MoveFrom(GameObject target, Hashtable args) { Add(target, args, "MoveFrom", Kind.Position, true); }
    public static void MoveBy(GameObject target, Hashtable args) { Add(target, args, "MoveBy", Kind.Position, false); }
    public static void RotateTo(GameObject target, Hashtable args) { Add(target, args, "RotateTo", Kind.Rotation, false); }
    public static void RotateBy(GameObject target, Hashtable args) { Add(target, args, "RotateBy", Kind.Rotation, false); }
    public static void PunchScale(GameObject target, Hashtable args) { Add(target, args, "PunchScale", Kind.Punch, false); }
    public static void ShakeScale(GameObject target, Hashtable args) { Add(target, args, "ShakeScale", Kind.Shake, false); }
    public static void FadeTo(GameObject target, Hashtable args) { Add(target, args, "FadeTo", Kind.Color, false); }
    public static void FadeFrom(GameObject target, Hashtable args) { Add(target, args, "FadeFrom", Kind.Color, true); }
    public static void ColorTo(GameObject target, Hashtable args) { Add(target, args, "ColorTo", Kind.Color, false); }

    /// <summary>
    /// Ends the object's tweens where they stand.
    /// </summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            tween.End();
        }
    }

    static void Add(GameObject target, Hashtable table, string method, Kind kind, bool jumpFirst)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.method = method;
        tween.kind = kind;
        tween.args = new Dictionary<string, object>();
        foreach (DictionaryEntry entry in table)
        {
            tween.args[entry.Key.ToString().ToLowerInvariant()] = entry.Value;
        }
        // iTween also reads keys such as speed, onstart and onupdate; this stub ignores them, so
        // the length always comes from "time".
        tween.time = tween.Number("time", 1);
        tween.delay = tween.Number("delay", 0);
        tween.islocal = tween.args.ContainsKey("islocal") && (bool)tween.args["islocal"];
        tween.ease = tween.Enum("easetype", EaseType.easeOutExpo);
        tween.loop = tween.Enum("looptype", LoopType.none);
        if (jumpFirst)
        {
            tween.Capture();
            tween.Swap();
            tween.Apply(0);
            tween.Begin();
        }
    }

    void Update()
    {
        if (stopped)
        {
            return;
        }
        if (delay > 0)
        {
            delay -= Time.deltaTime;
            return;
        }
        if (!begun)
        {
            Capture();
            Begin();
        }
        elapsed += Time.deltaTime;
        if (elapsed < time)
        {
            Apply(elapsed / time);
            return;
        }
        Apply(1);
        if (loop == LoopType.loop)
        {
            elapsed = 0;
            return;
        }
        if (loop == LoopType.pingPong)
        {
            elapsed = 0;
            Swap();
            forward = !forward;
            return;
        }
        End();
        if (args.ContainsKey("oncomplete"))
        {
            GameObject receiver = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
            receiver.SendMessage((string)args["oncomplete"], args.ContainsKey("oncompleteparams") ? args["oncompleteparams"] : null, SendMessageOptions.DontRequireReceiver);
        }
    }

    void End()
    {
        stopped = true;
        Destroy(this);
    }

    /// <summary>
    /// A tween that begins ends the running one of the same kind on its object.
    /// </summary>
    void Begin()
    {
        foreach (iTween other in gameObject.GetComponents<iTween>())
        {
            if (other != this && other.begun && other.method == method)
            {
                other.End();
            }
        }
        begun = true;
    }

    /// <summary>
    /// Reads where the tween starts and where it ends.
    /// </summary>
    void Capture()
    {
        switch (kind)
        {
            case Kind.Scale:
                from = transform.localScale;
                to = args.ContainsKey("scale") ? (Vector3)args["scale"] : Axes(from);
                break;
            case Kind.Position:
                from = islocal ? transform.localPosition : transform.position;
                to = method == "MoveBy" ? from + Axes(Vector3.zero) : args.ContainsKey("position") ? (Vector3)args["position"] : Axes(from);
                break;
            case Kind.Rotation:
                from = islocal ? transform.localEulerAngles : transform.eulerAngles;
                if (method == "RotateBy")
                {
                    to = from + Axes(Vector3.zero) * 360;
                }
                else
                {
                    Vector3 target = Axes(from);
                    to = from + new Vector3(Turn(from.x, target.x), Turn(from.y, target.y), Turn(from.z, target.z));
                }
                break;
            case Kind.Punch:
            case Kind.Shake:
                from = transform.localScale;
                to = args.ContainsKey("amount") ? (Vector3)args["amount"] : Axes(Vector3.zero);
                break;
            case Kind.Color:
                renderers = gameObject.GetComponentsInChildren<Renderer>();
                fromColors = new Color[renderers.Length];
                toColors = new Color[renderers.Length];
                for (int i = 0; i < renderers.Length; i++)
                {
                    fromColors[i] = ColorOf(renderers[i]);
                    toColors[i] = args.ContainsKey("color") ? (Color)args["color"] : fromColors[i];
                    toColors[i].a = Number("a", Number("alpha", toColors[i].a));
                }
                break;
        }
    }

    Vector3 Axes(Vector3 start)
    {
        return new Vector3(Number("x", start.x), Number("y", start.y), Number("z", start.z));
    }

    static float Turn(float a, float b)
    {
        float d = (b - a) % 360;
        return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
    }

    void Swap()
    {
        Vector3 v = from;
        from = to;
        to = v;
        Color[] c = fromColors;
        fromColors = toColors;
        toColors = c;
    }

    void Apply(float t)
    {
        float e = Ease(t);
        switch (kind)
        {
            case Kind.Scale:
                transform.localScale = Vector3.LerpUnclamped(from, to, e);
                break;
            case Kind.Position:
                if (islocal)
                {
                    transform.localPosition = Vector3.LerpUnclamped(from, to, e);
                }
                else
                {
                    transform.position = Vector3.LerpUnclamped(from, to, e);
                }
                break;
            case Kind.Rotation:
                if (islocal)
                {
                    transform.localEulerAngles = Vector3.LerpUnclamped(from, to, e);
                }
                else
                {
                    transform.eulerAngles = Vector3.LerpUnclamped(from, to, e);
                }
                break;
            case Kind.Punch:
                // A damped sine with three half-waves, not iTween's punch curve; easetype does not
                // apply to it.
                transform.localScale = from + to * ((float)System.Math.Sin(t * System.Math.PI * 3) * (1 - t));
                break;
            case Kind.Shake:
                transform.localScale = from + Vector3.Scale(to, new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f))) * (1 - t);
                break;
            case Kind.Color:
                for (int i = 0; i < renderers.Length; i++)
                {
                    if (renderers[i] != null)
                    {
                        SetColor(renderers[i], Color.Lerp(fromColors[i], toColors[i], e));
                    }
                }
                break;
        }
    }

    static Color ColorOf(Renderer r)
    {
        SpriteRenderer sprite = r as SpriteRenderer;
        return sprite != null ? sprite.color : r.material.color;
    }

    static void SetColor(Renderer r, Color c)
    {
        SpriteRenderer sprite = r as SpriteRenderer;
        if (sprite != null)
        {
            sprite.color = c;
        }
        else
        {
            r.material.color = c;
        }
    }

    float Ease(float t)
    {
        const float s = 1.70158f;
        switch (ease)
        {
            case EaseType.linear:
                return t;
            case EaseType.easeInOutSine:
                return -0.5f * ((float)System.Math.Cos(System.Math.PI * t) - 1);
            case EaseType.easeInBack:
                return t * t * ((s + 1) * t - s);
            case EaseType.easeOutBack:
                t -= 1;
                return t * t * ((s + 1) * t + s) + 1;
            case EaseType.easeInOutBack:
                float s2 = s * 1.525f;
                t *= 2;
                if (t < 1)
                {
                    return 0.5f * (t * t * ((s2 + 1) * t - s2));
                }
                t -= 2;
                return 0.5f * (t * t * ((s2 + 1) * t + s2) + 2);
            case EaseType.easeOutElastic:
                if (t <= 0 || t >= 1)
                {
                    return t;
                }
                return (float)(System.Math.Pow(2, -10 * t) * System.Math.Sin((t - 0.075) * 2 * System.Math.PI / 0.3) + 1);
            default:
                return t >= 1 ? 1 : 1 - (float)System.Math.Pow(2, -10 * t);
        }
    }

    float Number(string key, float fallback)
    {
        return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : fallback;
    }

    T Enum<T>(string key, T fallback) where T : struct
    {
        if (!args.ContainsKey(key))
        {
            return fallback;
        }
        object value = args[key];
        return value is T ? (T)value : (T)System.Enum.Parse(typeof(T), value.ToString(), true);
    }
}
