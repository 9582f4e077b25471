// Stand-in for the iTween library (Hash, ValueTo, ScaleTo and the ease types this project uses),
// written from its callers; the library itself cannot be had here. Each tween is a component on
// its target that steps with the frames, lands on its end value, then sends oncomplete and goes.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutBack,
        easeOutQuint,
        easeInQuint
    }

    private Hashtable args;
    private Vector3 startScale;
    private float elapsed;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
            hash[args[i]] = args[i + 1];
        return hash;
    }

    public static void ValueTo(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.startScale = target.transform.localScale;
    }

    private void Update()
    {
        elapsed += Time.deltaTime;
        float time = Convert.ToSingle(args["time"]);
        // Frames are whole steps, so the tween lands on the frame nearest its end.
        bool landed = elapsed > time - Time.deltaTime / 2f;
        float eased = Ease(elapsed / time);

        if (args["scale"] is Vector3 endScale)
        {
            transform.localScale = landed ? endScale : startScale + (endScale - startScale) * eased;
        }
        else
        {
            float from = Convert.ToSingle(args["from"]);
            float to = Convert.ToSingle(args["to"]);
            gameObject.SendMessage((string)args["onupdate"], landed ? to : from + (to - from) * eased);
        }

        if (landed)
        {
            Destroy(this);
            if (args["oncomplete"] is string oncomplete)
                gameObject.SendMessage(oncomplete);
        }
    }

    private float Ease(float t)
    {
        switch (args["easetype"] ?? EaseType.linear)
        {
            case EaseType.easeOutBack:
                return 1f + 2.70158f * MathF.Pow(t - 1f, 3f) + 1.70158f * MathF.Pow(t - 1f, 2f);
            case EaseType.easeOutQuint:
                return 1f - MathF.Pow(1f - t, 5f);
            case EaseType.easeInQuint:
                return MathF.Pow(t, 5f);
            default:
                return t;
        }
    }
}
