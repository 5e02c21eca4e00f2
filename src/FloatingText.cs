/*
 * A GUI notice (GuiManager.spawn_float_text): shows the text in the given colour and size, with an
 * optional backing plate, drifts up and fades out, and destroys itself after life_time seconds.
 */
using UnityEngine;

public class FloatingText : MonoBehaviour
{
    public UILabel text_label;
    public UISprite back;
    public float life_time = 2f;
    public float speed = 30f;

    Transform _cached_transform;
    Color _color;
    float _timer;

    public void init(string text, Color c, int size, bool back_visible)
    {
        _cached_transform = transform;
        _timer = 0f;
        _color = c;
        text_label.text = text;
        text_label.color = c;
        text_label.fontSize = size;
        if (back != null)
            back.gameObject.SetActive(back_visible);
    }

    public void Update()
    {
        if (_cached_transform == null)
            _cached_transform = transform;

        _timer += Time.deltaTime;
        _cached_transform.localPosition += Vector3.up * speed * Time.deltaTime;

        // Fully visible for the first half of its life, then fades linearly.
        float a = Mathf.Clamp01(2f - 2f * _timer / life_time);
        _color.a = a;
        text_label.color = _color;
        if (back != null)
            back.alpha = a;

        if (_timer >= life_time)
            Destroy(gameObject);
    }
}
