// A working replacement of the iTween tweening plug-in, written from the scripts that call it (the
// plug-in itself isn't used here). Each call adds an iTween component to the tweened object; the host
// loop runs it: it waits its delay, takes its start values, eases them to the target over its time,
// then sends oncomplete and removes itself. Looping tweens never complete.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Only these nine ease types exist here; iTween has many more (easeOutExpo, the quad and cubic
    /// curves and others), which cannot be named in this stub.
    /// </summary>
    public enum EaseType { linear, easeInSine, easeOutSine, easeInBack, easeOutBack, easeInOutBack, easeOutBounce, easeInOutBounce, easeOutElastic }
    public enum LoopType { none, loop, pingPong }

    /// <summary>Keys are matched without regard to case, as the scripts write them.</summary>
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable(StringComparer.OrdinalIgnoreCase);
        // An odd trailing argument is silently dropped here, while iTween's Hash logs an error and
        // returns null.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
    /// <summary>Turns to the given Euler angles in degrees, the long way round when the target is far (-1440 spins four times).</summary>
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
    /// <summary>Turns by the given Euler angles in degrees.</summary>
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, "rotateby", args); }
    /// <summary>Fades the SpriteRenderer's (else the tk2dSprite's) colour; r, g, b, a or color.</summary>
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, "color", args); }
    /// <summary>Shakes the position by up to the amount (x, y, z or amount), less as it goes, and ends where it began.</summary>
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }

    /// <summary>Stops every tween on the object at once.</summary>
    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>()) { tween.enabled = false; Destroy(tween); }
    }

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
    }

    string kind;
    Hashtable args;
    float waited, elapsed, duration;
    bool running, backwards;
    Vector3 from, to;
    Color fromColor, toColor;

    float Number(string key, float otherwise) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }
    bool Local { get { return args.ContainsKey("islocal") ? (bool)args["islocal"] : args.ContainsKey("local") && (bool)args["local"]; } }
    LoopType Loop { get { return args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none; } }

    Vector3 Target(string key, Vector3 current)
    {
        object value = args[key];
        if (value is Vector3) return (Vector3)value;
        if (value is Vector2) return (Vector2)value;
        if (value is Transform) return Local ? ((Transform)value).localPosition : ((Transform)value).position;
        if (value is GameObject) return Local ? ((GameObject)value).transform.localPosition : ((GameObject)value).transform.position;
        return new Vector3(Number("x", current.x), Number("y", current.y), Number("z", current.z));
    }

    Vector3 Position { get { return Local ? transform.localPosition : transform.position; } set { if (Local) transform.localPosition = value; else transform.position = value; } }
    Vector3 Angles { get { return Local ? transform.localEulerAngles : transform.eulerAngles; } set { if (Local) transform.localEulerAngles = value; else transform.eulerAngles = value; } }

    void Begin()
    {
        foreach (iTween other in GetComponents<iTween>())
            if (other != this && other.running && other.kind == kind) { other.enabled = false; Destroy(other); }
        switch (kind)
        {
            case "move": from = Position; to = args.ContainsKey("position") ? Target("position", from) : Target("", from); break;
            case "scale": from = transform.localScale; to = args.ContainsKey("scale") ? Target("scale", from) : Target("", from); break;
            case "rotate": from = Angles; to = args.ContainsKey("rotation") ? Target("rotation", from) : Target("", from); break;
            // The amount is added in degrees here; iTween's RotateBy takes it in whole turns and
            // multiplies it by 360.
            case "rotateby": from = Angles; to = from + (args.ContainsKey("amount") ? Target("amount", Vector3.zero) : Target("", Vector3.zero)); break;
            case "shake": from = Position; to = args.ContainsKey("amount") ? Target("amount", Vector3.zero) : Target("", Vector3.zero); break;
            case "color":
                fromColor = CurrentColor;
                toColor = args.ContainsKey("color") ? (Color)args["color"]
                    : new Color(Number("r", fromColor.r), Number("g", fromColor.g), Number("b", fromColor.b), Number("a", fromColor.a));
                break;
        }
        float distance = kind == "color" ? Mathf.Abs(toColor.a - fromColor.a) : kind == "shake" ? to.magnitude : (to - from).magnitude;
        duration = args.ContainsKey("time") ? Number("time", 1f) : args.ContainsKey("speed") ? distance / Number("speed", 1f) : 1f;
        running = true;
        Callback("onstart");
    }

    void Update()
    {
        if (!running)
        {
            waited += Time.deltaTime;
            if (waited + 1e-5f < Number("delay", 0f)) return;
            Begin();
        }
        elapsed += Time.deltaTime;
        float percent = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
        // With no easetype the tween runs linear here, whereas iTween defaults to easeOutExpo; the
        // cast also accepts only an EaseType value, where iTween takes the name as a string too.
        EaseType ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
        Apply(Ease(ease, backwards ? 1f - percent : percent), percent);
        if (percent < 1f) return;
        switch (Loop)
        {
            case LoopType.loop: elapsed = 0f; break;
            case LoopType.pingPong: elapsed = 0f; backwards = !backwards; break;
            default: enabled = false; Destroy(this); Callback("oncomplete"); break;
        }
    }

    void Apply(float eased, float percent)
    {
        switch (kind)
        {
            case "move": Position = Vector3.LerpUnclamped(from, to, eased); break;
            case "scale": transform.localScale = Vector3.LerpUnclamped(from, to, eased); break;
            case "rotate": case "rotateby": Angles = Vector3.LerpUnclamped(from, to, eased); break;
            case "shake":
                float left = 1f - percent;
                Position = percent >= 1f ? from : from + new Vector3(UnityEngine.Random.Range(-to.x, to.x), UnityEngine.Random.Range(-to.y, to.y), UnityEngine.Random.Range(-to.z, to.z)) * left;
                break;
            case "color":
                Color c = new Color(fromColor.r + (toColor.r - fromColor.r) * eased, fromColor.g + (toColor.g - fromColor.g) * eased,
                    fromColor.b + (toColor.b - fromColor.b) * eased, fromColor.a + (toColor.a - fromColor.a) * eased);
                if (GetComponent<SpriteRenderer>()) GetComponent<SpriteRenderer>().color = c;
                else if (GetComponent<tk2dSprite>()) GetComponent<tk2dSprite>().color = c;
                break;
        }
    }

    Color CurrentColor
    {
        get
        {
            if (GetComponent<SpriteRenderer>()) return GetComponent<SpriteRenderer>().color;
            return GetComponent<tk2dSprite>() ? GetComponent<tk2dSprite>().color : Color.white;
        }
    }

    void Callback(string key)
    {
        if (!args.ContainsKey(key)) return;
        GameObject receiver = args.ContainsKey(key + "target") ? (GameObject)args[key + "target"] : gameObject;
        if (receiver) receiver.SendMessage((string)args[key], args[key + "params"], SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>The share of the way covered at time t (0 to 1); back and elastic curves overshoot.</summary>
    static float Ease(EaseType type, float t)
    {
        const float back = 1.70158f;
        switch (type)
        {
            case EaseType.easeInSine: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
            case EaseType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
            case EaseType.easeInBack: return t * t * ((back + 1f) * t - back);
            case EaseType.easeOutBack: t -= 1f; return t * t * ((back + 1f) * t + back) + 1f;
            case EaseType.easeInOutBack:
                const float s = back * 1.525f;
                t *= 2f;
                if (t < 1f) return 0.5f * t * t * ((s + 1f) * t - s);
                t -= 2f; return 0.5f * (t * t * ((s + 1f) * t + s) + 2f);
            case EaseType.easeOutBounce: return Bounce(t);
            case EaseType.easeInOutBounce: return t < 0.5f ? (1f - Bounce(1f - 2f * t)) / 2f : (1f + Bounce(2f * t - 1f)) / 2f;
            case EaseType.easeOutElastic: return t <= 0f || t >= 1f ? t : Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * 10f - 0.75f) * 2f * Mathf.PI / 3f) + 1f;
            default: return t;
        }
    }
    static float Bounce(float t)
    {
        if (t < 1f / 2.75f) return 7.5625f * t * t;
        if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
        if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
        t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
    }
}
