/*
 * A player-colour swatch of the colour picker. init paints color (the swatch sprite) from the packed
 * int colour; a click makes it the player's colour through ColorPicker.color_change, which sends
 * set_color and calls OnColorChange (the picker dialog repaints its preview model with it).
 */
using UnityEngine;

public class ColorItem : BaseGuiElement
{
    public static System.Action<Color> OnColorChange = delegate { };

    public UISprite color;
    public UISprite bg;
    public UIButtonMessage btn;

    public virtual void init(int int_color)
    {
        color.color = ColorExtensions.FromIntColor(int_color);
        if (btn == null)
            btn = GetComponent<UIButtonMessage>();
        setup_button(btn, "on_click");
    }

    protected virtual void on_click()
    {
        ColorPicker.color_change(color.color, bg);
    }
}
