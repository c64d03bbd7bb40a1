// Stand-in for the NGUI tweens (TweenPosition, TweenScale, TweenRotation, TweenColor): Begin adds
// or restarts the tween on an object, which then moves its value from where it is to the target
// over the duration on the player loop (on real time with ignoreTimeScale) and switches itself off.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration;
    public bool ignoreTimeScale;
    float elapsed;

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.elapsed = 0;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        // Progress is linear, elapsed over duration, with no curve, delay or looping. A zero
        // duration reaches the target on the first Update, whereas NGUI's Begin samples the end at
        // once and disables the tween.
        Sample(duration > 0 ? elapsed / duration : 1);
        if (elapsed >= duration)
            enabled = false;
    }

    protected abstract void Sample(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        return tween;
    }

    protected override void Sample(float factor)
    {
        transform.localPosition = Vector3.Lerp(from, to, factor);
    }
}

public class TweenScale : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = Begin<TweenScale>(go, duration);
        tween.from = go.transform.localScale;
        tween.to = scale;
        return tween;
    }

    protected override void Sample(float factor)
    {
        transform.localScale = Vector3.Lerp(from, to, factor);
    }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
    {
        TweenRotation tween = Begin<TweenRotation>(go, duration);
        tween.from = go.transform.localRotation.eulerAngles;
        tween.to = rot.eulerAngles;
        return tween;
    }

    protected override void Sample(float factor)
    {
        transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
    }
}

public class TweenColor : UITweener
{
    public Color from;
    public Color to;

    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        TweenColor tween = Begin<TweenColor>(go, duration);
        tween.from = go.GetComponent<UIWidget>().color;
        tween.to = color;
        return tween;
    }

    protected override void Sample(float factor)
    {
        GetComponent<UIWidget>().color = Color.Lerp(from, to, factor);
    }
}
