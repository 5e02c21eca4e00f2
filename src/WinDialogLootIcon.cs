/*
 * Sets up one loot entry in a win dialog: a formatted quantity, a 40-wide icon and an optional
 * tooltip. Known resource names pick a sprite and a translated label, mostly from the GUI atlas.
 * Any other name is looked up as an item class for its shop icon and name. Width reports the space
 * the entry takes for layout.
 */
using System;
using UnityEngine;

public class WinDialogLootIcon : BaseGuiElement
{

    public UILabel count;
    public IconInstaller icon;

    public WinDialogLootIcon()
    {
    }

    public void init(string item_name, int quantity)
    {
        count.text = StringHelper.format_cost(quantity, " ");

        string txt = string.Empty;
        string sprite_name = string.Empty;
        UIAtlas atlas_name = Config.gui_manager.icons_atlas;

        switch (item_name)
        {
            case "hero_exp":
                sprite_name = "HumanHeroSmall";
                // The hero icon is raised half a unit above the others.
                icon.transform.localPosition += new Vector3(0, 0.5f, 0);
                txt = LanguageManager.get_key("hero_dialog_progress");
                break;

            case "gold":
                atlas_name = Config.gui_manager.gui_atlas;
                sprite_name = "icon_hud_gold";
                txt = LanguageManager.get_key("resource_gold");
                break;

            case "money":
                atlas_name = Config.gui_manager.gui_atlas;
                sprite_name = "icon_hud_money";
                txt = LanguageManager.get_key("resource_money");
                break;

			case "points":
                atlas_name = Config.gui_manager.gui_atlas;
                sprite_name = "points_icon";
                txt = LanguageManager.get_key("tournament_points");
                break;

			case "rating":
				atlas_name = Config.gui_manager.gui_atlas;
				sprite_name = "icon_hud_rating";
				txt = LanguageManager.get_key("resource_rating");
				break;
            default:
                // A name with no class leaves the text empty, so no tooltip is added below.
                Baseclass item = ObjectBase.class_baseclass_from_name(item_name);
                if (item != null)
                {
                    sprite_name = item.shop_icon;
                    txt = item.name;
                }
                break;
        }

        icon.depth = 3;
        icon.reliativeWidth = 40;
        icon.IconPivot = UIWidget.Pivot.Left;
        icon.SetupIcon(sprite_name, atlas_name);

		if (!string.IsNullOrEmpty(txt))
			setup_tooltip(icon.gameObject, txt, TooltipType.String);
    }

    public float Width
    {
        get
        {
            // Icon width 40, plus the label width, plus a 15 gap: a 25-wide label gives 80.
            return 40 + count.width + 15;
        }
    }
}
