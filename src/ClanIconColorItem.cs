/*
 * One selectable colour cell of ClanIconDialog: init paints the swatch and stores its index, a
 * click passes the index to the given delegate, and selected shows the highlight frame.
 */
using UnityEngine;

public class ClanIconColorItem : BaseGuiElement
{
    public UISprite color_sprite;
    public UISprite selection_rect;
    public UIButtonMessage select_btn;

    SelectColorDelegate _on_select;
    int _index;

    public bool selected
    {
        set { selection_rect.cachedGameObject.SetActive(value); }
    }

    public override void Start()
    {
    }

    public void init(Color color, int index, SelectColorDelegate on_select)
    {
        color_sprite.color = color;
        _index = index;
        _on_select = on_select;
        setup_button(select_btn, "on_select");
    }

    void on_select()
    {
        if (_on_select != null)
            _on_select(_index);
    }
}
