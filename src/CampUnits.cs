/*
 * A unit stack cell (army camp info, attack log): the unit's shop icon under icon_container and its
 * count. icon_shield marks defending units; callers switch it.
 */
using UnityEngine;

public class CampUnits : BaseGuiElement
{
    public GameObject icon_container;
    public UILabel count;
    public UISprite icon_shield;

    public Baseclass baseclass;

    public void init(Baseclass bc, int amount)
    {
        baseclass = bc;
        count.text = "x" + amount;
        if (bc == null)
            return;
        if (icon_container == null)
        {
            Transform tr = transform.Find("icon");
            icon_container = tr != null ? tr.gameObject : gameObject;
        }
        UISprite sprite = NGUITools.AddSprite(icon_container, Config.gui_manager.icons_atlas, bc.shop_icon);
        sprite.MakePixelPerfect();
        setup_tooltip(gameObject, bc.name);
    }
}
