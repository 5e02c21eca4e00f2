/*
 * Shows one loot entry as an icon with a formatted count and a tooltip. hero_exp, gold, money and
 * rating map to fixed sprites, the last three from the GUI atlas. Any other name is looked up as
 * an item class for its shop icon and its name.
 */
using UnityEngine;

public class InventoryDialogLootIcon : BaseGuiElement
{
    public UILabel          count;
    public IconInstaller    icon;

    public void init(string item_name, int quantity)
    {
		count.text = StringHelper.format_cost(quantity);

        string tooltip = string.Empty;
        string icon_resource = string.Empty;

        UIAtlas icon_atlas = Config.gui_manager.icons_atlas;

        switch (item_name)
        {
            case "hero_exp":
                icon_resource = "HumanHeroSmall";
                // The offset is added, not assigned, so each further init on the same icon moves
                // it up another 0.5.
                icon.transform.localPosition += new Vector3(0, 0.5f, 0);
                tooltip = LanguageManager.get_key("hero_dialog_progress");
                break;

            case "gold":
                icon_atlas        = Config.gui_manager.gui_atlas;
                icon_resource     = "icon_hud_gold";
                tooltip           = LanguageManager.get_key("resource_gold");
                break;

            case "money":
                icon_atlas        = Config.gui_manager.gui_atlas;
                icon_resource     = "icon_hud_money";
                tooltip           = LanguageManager.get_key("resource_money");
                break;

            case "rating":
                icon_atlas        = Config.gui_manager.gui_atlas;
                icon_resource     = "icon_hud_rating";
                tooltip           = LanguageManager.get_key("resource_rating");
                break;

            default:
                var item = ObjectBase.class_baseclass_from_name(item_name);
                // An unknown item name leaves the icon resource empty, and no tooltip is attached.
                if (item != null)
                {
                    icon_resource = item.shop_icon;
                    tooltip       = item.name;
                }
                break;
        }

        icon.depth = 3;
        icon.reliativeWidth       = 64;
        icon.SetupIcon(icon_resource, icon_atlas);

        if (string.IsNullOrEmpty(tooltip) == false)
            setup_tooltip(icon.gameObject, tooltip);
    }
}
