// Stand-in for the iTween tweening asset: Hash, MoveTo, ScaleTo and RotateTo with the keys the
// game's scripts pass (time or speed, x/y/z, position, rotation, islocal, loopType pingPong,
// oncomplete with oncompletetarget). Every ease is linear. A tween runs as a component of its
// object over scaled time, replaces a running tween of the same kind there, and at its end sends
// oncomplete to its target without requiring a receiver.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear }
    public enum LoopType { none, pingPong }

    string kind, oncomplete;
    Vector3 from, to;
    float duration, elapsed;
    bool local, pingPong;
    GameObject target;

    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "position", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotation", args);

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        foreach (iTween old in target.components.OfType<iTween>().Where(t => t.kind == kind).ToList()) Destroy(old);
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.local = args["islocal"] is true;
        Vector3 from = tween.Value, to = args[kind] is Vector3 v ? v : from;
        if (args["x"] != null) to.x = System.Convert.ToSingle(args["x"]);
        if (args["y"] != null) to.y = System.Convert.ToSingle(args["y"]);
        if (args["z"] != null) to.z = System.Convert.ToSingle(args["z"]);
        if (kind == "rotation")
            to = from + new Vector3(Turn(to.x - from.x), Turn(to.y - from.y), Turn(to.z - from.z));
        tween.from = from;
        tween.to = to;
        tween.duration = args["time"] != null ? System.Convert.ToSingle(args["time"])
            : Vector3.Distance(from, to) / System.Convert.ToSingle(args["speed"]);
        tween.pingPong = args["loopType"] is LoopType.pingPong;
        tween.oncomplete = args["oncomplete"] as string;
        tween.target = args["oncompletetarget"] as GameObject ?? target;
    }

    /// <summary>The shortest turn, as iTween rotates.</summary>
    static float Turn(float degrees) => ((degrees % 360) + 540) % 360 - 180;

    Vector3 Value
    {
        get => kind == "scale" ? transform.localScale
            : kind == "position" ? (local ? transform.localPosition : transform.position)
            : (local ? transform.localEulerAngles : transform.eulerAngles);
        set
        {
            if (kind == "scale") transform.localScale = value;
            else if (kind == "position" && local) transform.localPosition = value;
            else if (kind == "position") transform.position = value;
            else if (local) transform.localEulerAngles = value;
            else transform.rotation = Quaternion.Euler(value);
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float part = duration > 0 ? System.Math.Min(1, elapsed / duration) : 1;
        Value = part < 1 ? from + (to - from) * part : to;
        if (part < 1) return;
        if (pingPong) { (from, to) = (to, from); elapsed = 0; return; }
        Destroy(this);
        if (oncomplete != null) target.SendMessage(oncomplete, null, SendMessageOptions.DontRequireReceiver);
    }
}
