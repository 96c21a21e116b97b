// Stand-in for the iTween plug-in's iTweenEvent: a tween set up on the object (its kind and arguments) and started by Play.
using System.Collections;
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
    public enum TweenType { ScaleTo, ScaleFrom, MoveTo, RotateTo, ValueTo, ShakePosition, PunchScale }

    public TweenType type = TweenType.ScaleTo;
    public Hashtable values = new Hashtable();

    public void Play()
    {
        Hashtable args = new Hashtable(values);
        switch (type)
        {
            case TweenType.ScaleTo: iTween.ScaleTo(gameObject, args); break;
            case TweenType.ScaleFrom: iTween.ScaleFrom(gameObject, args); break;
            case TweenType.MoveTo: iTween.MoveTo(gameObject, args); break;
            case TweenType.RotateTo: iTween.RotateTo(gameObject, args); break;
            case TweenType.ValueTo: iTween.ValueTo(gameObject, args); break;
            // Only amount and time reach iTween here; other entries in values, which iTween's
            // hashtable overload would read, are dropped.
            case TweenType.ShakePosition: iTween.ShakePosition(gameObject, args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero, args.Contains("time") ? System.Convert.ToSingle(args["time"]) : 1.0f); break;
            case TweenType.PunchScale: iTween.PunchScale(gameObject, args.Contains("amount") ? (Vector3)args["amount"] : Vector3.zero, args.Contains("time") ? System.Convert.ToSingle(args["time"]) : 1.0f); break;
        }
    }
}
