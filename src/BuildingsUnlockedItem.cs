/*
 * A cell of the HQ info dialog listing what the next HQ level unlocks: the building's shop icon and
 * how many more of it may be built ("+2"), or "New" when it was not allowed before (count 0).
 */
using UnityEngine;

public class BuildingsUnlockedItem : BaseGuiElement
{
    public UISprite icon;
    public UILabel count;

    public void init(Baseclass bc, int added)
    {
        icon.spriteName = bc.shop_icon;
        icon.MakePixelPerfect();
        count.text = added > 0 ? "+" + added : LanguageManager.get_key("building_hg_new_item");
    }
}
