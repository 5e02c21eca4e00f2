/*
 * Turns a press-and-drag on this object into horizontal scroll events, reported each frame while
 * pressed, and fires on_end_scroll when a press is released.
 */
using UnityEngine;

public class UnitInfoScroll : MonoBehaviour
{

    public ScrollDelegate on_scroll;
    public SimpleDelegate on_end_scroll;

    private bool pressed = false;
    private Vector3 last_pos;

    private void OnPress(bool isPressed)
    {
        if (pressed && isPressed == false)
            if (on_end_scroll != null)
                on_end_scroll();
        pressed = isPressed;
        last_pos = Input.mousePosition;
    }

    private void Update()
    {
        if (pressed == true)
        {
            // Previous minus current x, so dragging left reports a positive amount.
            float new_pos = (last_pos - Input.mousePosition).x;
            if (on_scroll != null)
            {
                on_scroll(new_pos);
            }
            last_pos = Input.mousePosition;
        }
    }
}
