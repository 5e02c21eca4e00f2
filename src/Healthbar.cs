/*
 * The hit-point bar an object shows over itself (GuiManager.create_health_bar). bar is the filled
 * sprite tinted by the owner; fill sets the shown fraction 0..1 by
 * narrowing the bar from its full width.
 */
using UnityEngine;

public class Healthbar : MonoBehaviour
{
    public UISprite bar;

    Transform _cached_transform;
    float _fill = 1f;
    int _full_width;

    public Transform cached_transform
    {
        get
        {
            if (_cached_transform == null)
                _cached_transform = transform;
            return _cached_transform;
        }
    }

    public float fill
    {
        get { return _fill; }
        set
        {
            if (_full_width <= 0)
                _full_width = bar.width;
            _fill = Mathf.Clamp01(value);
            // The bar is pivoted on its left edge, so narrowing it empties it from the right.
            bar.width = Mathf.Max(1, Mathf.RoundToInt(_full_width * _fill));
        }
    }
}
