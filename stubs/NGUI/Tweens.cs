// Stand-in for NGUI's tweens (UI plug-in): an enabled tween goes from `from` to `to` in real time, then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1f;
    float _t;

    protected abstract void _set(Vector3 v);

    public void ResetToBeginning()
    {
        _t = 0;
        _set(from);
    }

    void Update()
    {
        _t = duration > 0 ? Mathf.Clamp01(_t + Time.unscaledDeltaTime / duration) : 1f;
        _set(Vector3.Lerp(from, to, _t));
        if (_t >= 1f)
        {
            enabled = false;
        }
    }
}

public class TweenPosition : UITweener
{
    protected override void _set(Vector3 v) { transform.localPosition = v; }
}

public class TweenScale : UITweener
{
    protected override void _set(Vector3 v) { transform.localScale = v; }
}
