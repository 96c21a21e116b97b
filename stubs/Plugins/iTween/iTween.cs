// Stand-in for the iTween plug-in: tweens of scale, position, rotation and a value, moved in Update over the frame loop, with its callbacks sent by SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        easeInQuad, easeOutQuad, easeInOutQuad,
        easeInCubic, easeOutCubic, easeInOutCubic,
        easeInQuart, easeOutQuart, easeInOutQuart,
        easeInQuint, easeOutQuint, easeInOutQuint,
        easeInSine, easeOutSine, easeInOutSine,
        easeInExpo, easeOutExpo, easeInOutExpo,
        easeInCirc, easeOutCirc, easeInOutCirc,
        linear, spring,
        easeInBounce, easeOutBounce, easeInOutBounce,
        easeInBack, easeOutBack, easeInOutBack,
        easeInElastic, easeOutElastic, easeInOutElastic,
        punch
    }

    public enum LoopType { none, loop, pingPong }

    enum Kind { Scale, Move, Rotate, Value, Shake, Punch }

    Kind kind;
    Hashtable args;
    float time = 1.0f;
    float delay;
    float elapsed;
    bool reverse;
    bool isLocal;
    EaseType easeType = EaseType.easeOutExpo;
    LoopType loopType = LoopType.none;
    Vector3 from, to;
    float valueFrom, valueTo;
    bool started;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        if (args.Length % 2 != 0)
        {
            Debug.LogError("Tween Error: Hash requires an even number of arguments!");
            return null;
        }
        for (int i = 0; i < args.Length - 1; i += 2)
            table.Add(args[i], args[i + 1]);
        return table;
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        ScaleTo(target, Hash("scale", scale, "time", time));
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Scale, args, false);
    }

    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Scale, args, true);
    }

    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Move, args, false);
    }

    public static void RotateTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Rotate, args, false);
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, Kind.Value, args, false);
    }

    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        Launch(target, Kind.Shake, Hash("amount", amount, "time", time), false);
    }

    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
        Launch(target, Kind.Punch, Hash("amount", amount, "time", time), false);
    }

    /// <summary>Stops and removes every tween on the object.</summary>
    public static void Stop(GameObject target)
    {
        foreach (Component c in target.GetComponents(typeof(iTween)))
        {
            iTween tween = (iTween)c;
            tween.enabled = false;
            Destroy(tween);
        }
    }

    static void Launch(GameObject target, Kind kind, Hashtable args, bool fromGiven)
    {
        if (target == null || args == null)
            return;
        // Keys are taken in any case, as iTween does ("onComplete" is "oncomplete").
        Hashtable clean = new Hashtable(args.Count);
        foreach (DictionaryEntry e in args)
            clean[e.Key.ToString().ToLower()] = e.Value;

        // A new tween of the same kind replaces the one running on the object.
        foreach (Component c in target.GetComponents(typeof(iTween)))
        {
            iTween old = (iTween)c;
            // Every earlier tween of the same kind is replaced here, value tweens included and
            // whatever their arguments. iTween leaves value tweens alone, and when a running tween
            // of the same method has the same arguments, it discards the new tween instead.
            if (old.kind == kind && old.enabled)
            {
                old.enabled = false;
                Destroy(old);
            }
        }

        iTween tween = (iTween)target.AddComponent(typeof(iTween));
        tween.Setup(kind, clean, fromGiven);
    }

    void Setup(Kind kind, Hashtable args, bool fromGiven)
    {
        this.kind = kind;
        this.args = args;
        // Only these keys are read. Other keys iTween honors, such as speed, ignoretimescale, path
        // or looktarget, are ignored, so a tween here always lasts time seconds of scaled time.
        if (args.Contains("time")) time = ToFloat(args["time"]);
        if (args.Contains("delay")) delay = ToFloat(args["delay"]);
        if (args.Contains("easetype")) easeType = ToEase(args["easetype"]);
        if (args.Contains("looptype")) loopType = ToLoop(args["looptype"]);
        if (args.Contains("islocal")) isLocal = (bool)args["islocal"];

        Transform t = transform;
        switch (kind)
        {
            case Kind.Scale:
                from = t.localScale;
                to = Target("scale", from);
                if (fromGiven)
                {
                    // ScaleFrom: the object jumps to the given scale and returns to where it was.
                    Vector3 swap = from; from = to; to = swap;
                    t.localScale = from;
                }
                break;
            case Kind.Move:
                from = isLocal ? t.localPosition : t.position;
                to = Target("position", from);
                break;
            case Kind.Rotate:
                from = isLocal ? t.localEulerAngles : t.eulerAngles;
                to = Target("rotation", from);
                // The shortest way round, as iTween turns.
                to = new Vector3(Closest(from.x, to.x), Closest(from.y, to.y), Closest(from.z, to.z));
                break;
            case Kind.Value:
                // Only numbers are taken here, and a missing from or to counts as 0. iTween also
                // tweens Vector2, Vector3, Color and Rect values, which Convert.ToSingle in this
                // stub rejects with an exception.
                valueFrom = args.Contains("from") ? ToFloat(args["from"]) : 0.0f;
                valueTo = args.Contains("to") ? ToFloat(args["to"]) : 0.0f;
                break;
            case Kind.Shake:
                from = isLocal ? t.localPosition : t.position;
                to = args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero;
                if (!args.Contains("easetype")) easeType = EaseType.linear;
                break;
            case Kind.Punch:
                from = t.localScale;
                to = args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero;
                break;
        }
    }

    Vector3 Target(string key, Vector3 current)
    {
        Vector3 v = current;
        if (args.Contains(key))
        {
            object o = args[key];
            if (o is Transform)
            {
                Transform tr = (Transform)o;
                v = key == "scale" ? tr.localScale : key == "rotation" ? tr.eulerAngles : tr.position;
            }
            else
            {
                v = (Vector3)o;
            }
        }
        if (args.Contains("x")) v.x = ToFloat(args["x"]);
        if (args.Contains("y")) v.y = ToFloat(args["y"]);
        if (args.Contains("z")) v.z = ToFloat(args["z"]);
        return v;
    }

    void Update()
    {
        if (!started)
        {
            delay -= Time.deltaTime;
            if (delay > 0.0f)
                return;
            started = true;
            Callback("onstart", null);
        }

        elapsed += Time.deltaTime;
        float percent = time <= 0.0f ? 1.0f : Mathf.Clamp01(elapsed / time);
        Apply(reverse ? 1.0f - percent : percent, percent >= 1.0f);

        if (percent < 1.0f)
            return;

        Callback("oncomplete", null);
        if (!enabled)
            return;
        switch (loopType)
        {
            case LoopType.loop:
                elapsed = 0.0f;
                break;
            case LoopType.pingPong:
                elapsed = 0.0f;
                reverse = !reverse;
                break;
            default:
                enabled = false;
                Destroy(this);
                break;
        }
    }

    void Apply(float percent, bool ended)
    {
        float f = Ease(easeType, 0.0f, 1.0f, percent);
        Transform t = transform;
        switch (kind)
        {
            case Kind.Scale:
                t.localScale = Lerp(from, to, f);
                break;
            case Kind.Move:
                if (isLocal) t.localPosition = Lerp(from, to, f);
                else t.position = Lerp(from, to, f);
                break;
            case Kind.Rotate:
                if (isLocal) t.localRotation = Quaternion.Euler(Lerp(from, to, f));
                else t.rotation = Quaternion.Euler(Lerp(from, to, f));
                break;
            case Kind.Value:
                // onupdate is sent only by value tweens in this stub; iTween sends it on every
                // frame of every tween.
                Callback("onupdate", valueFrom + (valueTo - valueFrom) * f);
                break;
            case Kind.Shake:
                {
                    // The shake fades out and the object is put back where it was.
                    Vector3 offset = Vector3.zero;
                    if (!ended)
                    {
                        float fade = 1.0f - f;
                        offset = new Vector3(UnityEngine.Random.Range(-to.x, to.x) * fade,
                                             UnityEngine.Random.Range(-to.y, to.y) * fade,
                                             UnityEngine.Random.Range(-to.z, to.z) * fade);
                    }
                    if (isLocal) t.localPosition = from + offset;
                    else t.position = from + offset;
                    break;
                }
            case Kind.Punch:
                {
                    float p = ended ? 0.0f : Punch(1.0f, percent);
                    t.localScale = from + to * p;
                    break;
                }
        }
    }

    void Callback(string name, object value)
    {
        if (!args.Contains(name))
            return;
        object method = args[name];
        GameObject receiver = args.Contains(name + "target") ? args[name + "target"] as GameObject : gameObject;
        if (receiver == null)
            receiver = gameObject;
        object param = args.Contains(name + "params") ? args[name + "params"] : value;
        if (method is string)
            receiver.SendMessage((string)method, param, SendMessageOptions.DontRequireReceiver);
        else if (method is Action<object>)
            ((Action<object>)method)(param);
    }

    static Vector3 Lerp(Vector3 a, Vector3 b, float f)
    {
        return new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f);
    }

    static float Closest(float from, float to)
    {
        float d = (to - from) % 360.0f;
        if (d > 180.0f) d -= 360.0f;
        if (d < -180.0f) d += 360.0f;
        return from + d;
    }

    static float ToFloat(object o)
    {
        return Convert.ToSingle(o);
    }

    static EaseType ToEase(object o)
    {
        if (o is EaseType) return (EaseType)o;
        return (EaseType)Enum.Parse(typeof(EaseType), o.ToString(), true);
    }

    static LoopType ToLoop(object o)
    {
        if (o is LoopType) return (LoopType)o;
        return (LoopType)Enum.Parse(typeof(LoopType), o.ToString(), true);
    }

    static float Punch(float amplitude, float value)
    {
        if (value == 0.0f || value == 1.0f)
            return 0.0f;
        float period = 0.3f;
        return amplitude * Mathf.Pow(2.0f, -10.0f * value) * Mathf.Sin(value * (2.0f * Mathf.PI) / period);
    }

    /// <summary>The eased value between start and end at 0..1, by Robert Penner's equations as iTween uses them.</summary>
    static float Ease(EaseType type, float start, float end, float v)
    {
        float c = end - start;
        switch (type)
        {
            case EaseType.linear: return start + c * v;
            case EaseType.easeInQuad: return c * v * v + start;
            case EaseType.easeOutQuad: return -c * v * (v - 2) + start;
            case EaseType.easeInOutQuad: v *= 2; if (v < 1) return c / 2 * v * v + start; v--; return -c / 2 * (v * (v - 2) - 1) + start;
            case EaseType.easeInCubic: return c * v * v * v + start;
            case EaseType.easeOutCubic: v--; return c * (v * v * v + 1) + start;
            case EaseType.easeInOutCubic: v *= 2; if (v < 1) return c / 2 * v * v * v + start; v -= 2; return c / 2 * (v * v * v + 2) + start;
            case EaseType.easeInQuart: return c * v * v * v * v + start;
            case EaseType.easeOutQuart: v--; return -c * (v * v * v * v - 1) + start;
            case EaseType.easeInOutQuart: v *= 2; if (v < 1) return c / 2 * v * v * v * v + start; v -= 2; return -c / 2 * (v * v * v * v - 2) + start;
            case EaseType.easeInQuint: return c * v * v * v * v * v + start;
            case EaseType.easeOutQuint: v--; return c * (v * v * v * v * v + 1) + start;
            case EaseType.easeInOutQuint: v *= 2; if (v < 1) return c / 2 * v * v * v * v * v + start; v -= 2; return c / 2 * (v * v * v * v * v + 2) + start;
            case EaseType.easeInSine: return -c * Mathf.Cos(v * (Mathf.PI / 2)) + c + start;
            case EaseType.easeOutSine: return c * Mathf.Sin(v * (Mathf.PI / 2)) + start;
            case EaseType.easeInOutSine: return -c / 2 * (Mathf.Cos(Mathf.PI * v) - 1) + start;
            case EaseType.easeInExpo: return v == 0 ? start : c * Mathf.Pow(2, 10 * (v - 1)) + start;
            case EaseType.easeOutExpo: return v == 1 ? end : c * (-Mathf.Pow(2, -10 * v) + 1) + start;
            case EaseType.easeInOutExpo: v *= 2; if (v < 1) return c / 2 * Mathf.Pow(2, 10 * (v - 1)) + start; v--; return c / 2 * (-Mathf.Pow(2, -10 * v) + 2) + start;
            case EaseType.easeInCirc: return -c * (Mathf.Sqrt(1 - v * v) - 1) + start;
            case EaseType.easeOutCirc: v--; return c * Mathf.Sqrt(1 - v * v) + start;
            case EaseType.easeInOutCirc: v *= 2; if (v < 1) return -c / 2 * (Mathf.Sqrt(1 - v * v) - 1) + start; v -= 2; return c / 2 * (Mathf.Sqrt(1 - v * v) + 1) + start;
            case EaseType.easeInBounce: return c - Ease(EaseType.easeOutBounce, 0, c, 1 - v) + start;
            case EaseType.easeOutBounce:
                if (v < 1 / 2.75f) return c * (7.5625f * v * v) + start;
                if (v < 2 / 2.75f) { v -= 1.5f / 2.75f; return c * (7.5625f * v * v + .75f) + start; }
                if (v < 2.5 / 2.75) { v -= 2.25f / 2.75f; return c * (7.5625f * v * v + .9375f) + start; }
                v -= 2.625f / 2.75f; return c * (7.5625f * v * v + .984375f) + start;
            case EaseType.easeInOutBounce:
                if (v < 0.5f) return Ease(EaseType.easeInBounce, 0, c, v * 2) * 0.5f + start;
                return Ease(EaseType.easeOutBounce, 0, c, v * 2 - 1) * 0.5f + c * 0.5f + start;
            case EaseType.easeInBack: { float s = 1.70158f; return c * v * v * ((s + 1) * v - s) + start; }
            case EaseType.easeOutBack: { float s = 1.70158f; v -= 1; return c * (v * v * ((s + 1) * v + s) + 1) + start; }
            case EaseType.easeInOutBack:
                {
                    float s = 1.70158f * 1.525f; v *= 2;
                    if (v < 1) return c / 2 * (v * v * ((s + 1) * v - s)) + start;
                    v -= 2; return c / 2 * (v * v * ((s + 1) * v + s) + 2) + start;
                }
            case EaseType.spring:
                v = Mathf.Clamp01(v);
                v = (Mathf.Sin(v * Mathf.PI * (0.2f + 2.5f * v * v * v)) * Mathf.Pow(1f - v, 2.2f) + v) * (1f + (1.2f * (1f - v)));
                return start + c * v;
            case EaseType.easeInElastic:
            case EaseType.easeOutElastic:
            case EaseType.easeInOutElastic:
                {
                    if (v == 0) return start;
                    if (v == 1) return end;
                    float p = 0.3f, s = p / 4;
                    if (type == EaseType.easeInElastic) { v -= 1; return -(c * Mathf.Pow(2, 10 * v) * Mathf.Sin((v - s) * (2 * Mathf.PI) / p)) + start; }
                    if (type == EaseType.easeOutElastic) return c * Mathf.Pow(2, -10 * v) * Mathf.Sin((v - s) * (2 * Mathf.PI) / p) + c + start;
                    v = v * 2 - 1; p = 0.45f; s = p / 4;
                    if (v < 0) return -0.5f * (c * Mathf.Pow(2, 10 * v) * Mathf.Sin((v - s) * (2 * Mathf.PI) / p)) + start;
                    return c * Mathf.Pow(2, -10 * v) * Mathf.Sin((v - s) * (2 * Mathf.PI) / p) * 0.5f + c + start;
                }
            case EaseType.punch: return start + c * Punch(1.0f, v);
        }
        return start + c * v;
    }
}
