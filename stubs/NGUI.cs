// Stand-in for the NGUI plug-in's tweens (global namespace): TweenAlpha and TweenPosition put (or
// reuse) their component on the object and play from the current value to the given one in its
// Update, shaped by animationCurve.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
    float duration;
    float elapsed;

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.elapsed = 0f;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float f = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        Sample(animationCurve.Evaluate(f));
        if (f >= 1f) enabled = false;
    }

    protected abstract void Sample(float factor);
}

public class TweenAlpha : UITweener
{
    /// <summary>The alpha now.</summary>
    public float value = 1f;
    float from;
    float to;

    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        TweenAlpha tween = Begin<TweenAlpha>(go, duration);
        tween.from = tween.value;
        tween.to = alpha;
        return tween;
    }

    protected override void Sample(float factor)
    {
        value = from + (to - from) * factor;
    }
}

public class TweenPosition : UITweener
{
    Vector3 from;
    Vector3 to;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tween = Begin<TweenPosition>(go, duration);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        return tween;
    }

    protected override void Sample(float factor)
    {
        transform.localPosition = Vector3.LerpUnclamped(from, to, factor);
    }
}
