/*
 * A horizontal carousel of cards (the hero shop). Cards added with add_item sit item_spacing apart;
 * position is the (fractional) index of the card in the middle. Dragging (UICarouselDrag) moves
 * position by pixels / item_spacing, releasing snaps to the nearest card, scroll_right moves by
 * whole cards. Cards fade and shrink with their distance from the middle; the middle card is drawn
 * on top and is the only one with item_enabled set.
 */
using System.Collections.Generic;
using UnityEngine;

public class UICarouselView : MonoBehaviour
{
    public float item_spacing = 360f;
    public float side_scale = 0.8f;
    public float side_alpha = 0.5f;
    public float snap_speed = 8f;

    readonly List<GameObject> _items = new List<GameObject>();
    float _position;
    float _target;
    bool _snapping;

    public void add_item(GameObject item)
    {
        _items.Add(item);
        layout();
    }

    public void on_scroll(float delta)
    {
        _snapping = false;
        _position = Mathf.Clamp(_position + delta / item_spacing, 0f, Mathf.Max(0, _items.Count - 1));
        layout();
    }

    public void on_end_scroll()
    {
        move_to(Mathf.Round(_position), true);
    }

    public void scroll_right(int count, bool animate)
    {
        move_to(Mathf.Round(_snapping ? _target : _position) + count, animate);
    }

    void move_to(float index, bool animate)
    {
        _target = Mathf.Clamp(index, 0f, Mathf.Max(0, _items.Count - 1));
        if (animate)
        {
            _snapping = true;
        }
        else
        {
            _snapping = false;
            _position = _target;
            layout();
        }
    }

    public void Update()
    {
        if (!_snapping)
            return;
        float gap = _target - _position;
        float step = Mathf.Max(0.01f, Mathf.Abs(gap)) * snap_speed * Time.deltaTime;
        _position += Mathf.Sign(gap) * Mathf.Min(step, Mathf.Abs(gap));
        if (Mathf.Abs(_position - _target) < 0.001f)
        {
            _position = _target;
            _snapping = false;
        }
        layout();
    }

    void layout()
    {
        int center = Mathf.RoundToInt(_position);
        for (int i = 0; i < _items.Count; i++)
        {
            GameObject item = _items[i];
            if (item == null)
                continue;
            float d = i - _position;
            float k = Mathf.Clamp01(Mathf.Abs(d));
            item.transform.localPosition = new Vector3(d * item_spacing, 0f, 0f);
            float s = Mathf.Lerp(1f, side_scale, k);
            item.transform.localScale = new Vector3(s, s, 1f);

            UICarouselItem ci = item.GetComponent<UICarouselItem>();
            if (ci != null && ci.panel != null)
            {
                ci.alpha = Mathf.Lerp(1f, side_alpha, k);
                ci.depth = 100 - Mathf.RoundToInt(Mathf.Abs(d) * 10f);
                ci.item_enabled = i == center;
            }
        }
    }
}
