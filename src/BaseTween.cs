/*
 * Base of the small self-driven tweens used by screens (LoadScreen open/close, NotifyDialog slide).
 * start_tween restarts the run; Update advances it over durration seconds after delay and hands
 * the eased 0..1 progress to apply. A tween added at run time (play_on_start) starts by itself.
 */
using UnityEngine;

public class BaseTween : MonoBehaviour
{
    public float durration = 0.5f;
    public float delay = 0f;
    public bool play_on_start = true;

    protected bool _playing;
    protected float _time;

    public bool playing
    {
        get { return _playing; }
    }

    public virtual void Start()
    {
        if (play_on_start && !_playing)
            start_tween();
    }

    public void start_tween()
    {
        _time = 0f;
        _playing = true;
        on_start();
        apply(0f);
    }

    public virtual void Update()
    {
        if (!_playing)
            return;

        _time += Time.deltaTime;
        float t = durration > 0f ? Mathf.Clamp01((_time - delay) / durration) : (_time >= delay ? 1f : 0f);
        // Smoothstep easing: slow start and slow end.
        apply(t * t * (3f - 2f * t));
        if (t >= 1f)
        {
            _playing = false;
            on_finish();
        }
    }

    protected virtual void on_start() {}

    protected virtual void apply(float t) {}

    protected virtual void on_finish() {}
}
