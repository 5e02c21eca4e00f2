/*
 * The "money flies away" effect over a loot building being hit. set_alpha shows it at the given
 * opacity; it then fades out by itself over fade_time seconds, so repeated hits keep it lit.
 */
using UnityEngine;

public class MoneyStole : MonoBehaviour
{
    public float fade_time = 1f;

    Renderer[] _renderers;
    float _alpha;

    public void set_alpha(float alpha)
    {
        _alpha = Mathf.Clamp01(alpha);
        apply();
    }

    public void Update()
    {
        if (_alpha <= 0f)
            return;
        _alpha = Mathf.Max(0f, _alpha - Time.deltaTime / fade_time);
        apply();
    }

    void apply()
    {
        if (_renderers == null)
            _renderers = GetComponentsInChildren<Renderer>();
        foreach (Renderer r in _renderers)
        {
            if (r == null)
                continue;
            r.enabled = _alpha > 0f;
            Color c = r.material.color;
            c.a = _alpha;
            r.material.color = c;
        }
    }
}
