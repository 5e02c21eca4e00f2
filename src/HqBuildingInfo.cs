/*
 * Fills the building info dialog for a headquarters with a money capacity bar, and with a list of
 * buildings whose limits change at the next level when an upgrade is offered. set_param runs the
 * base setup first and stops early when the viewed base isn't the current user's own, or when no
 * upgrade is shown.
 */
using UnityEngine;
using System.Collections;

public class HqBuildingInfo : GenericBuildingInfo
{
    public HqBuildingInfo(BuildingInfoDialog dialog, Baseclass base_class, BuildingBase building)
        : base(dialog, base_class, building)
    {
        if (dialog.has_upgrade && base_class.level == 3)
        {
        }
    }

    public override void set_param()
    {
        base.set_param();

        // Viewing another player's base shows only the base information.
        if (Config.app_user.user_id != Config.current_user.user_id)
            return;

        // The headquarters reports the top money value that sets the bar's scale and its label.
        int max = (building as HeadquarterBase).money_for_info;        
        dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_res_max", max), base_class.capacity, next_level_baseclass.capacity, 0, max, 
            max_level_baseclass.capacity, "icon_hud_money");

        if (!dialog.has_upgrade)
            return;

        dialog.items_container.gameObject.SetActive(dialog.has_upgrade);
        dialog.description_label.gameObject.SetActive(!dialog.has_upgrade);

        dialog.desc_title.text = LanguageManager.get_key("building_info_dialog_unlocked_label");

        GameObject building_item = ResourcesManager.GetPrefab("UIItems/BuildingsUnlockedItem") as GameObject;

        // Only the limit entries whose value differs at the next level become items; a tag with no
        // matching shop class is skipped.
        if (next_level_baseclass.get_param<object>("_limitations") != null)
        {
            foreach (DictionaryEntry row in ((Hashtable)base_class.get_param<Hashtable>("_limitations")))
            {
                int next_limit = (int)next_level_baseclass.get_param<Hashtable>("_limitations")[row.Key];
                if (next_limit == (int)row.Value)
                    continue;

                Baseclass cl = Shoppables.get_baseclass_by_tag(row.Key.ToString());
                if (cl == null)
                    continue;

                GameObject new_item = NGUITools.AddChild(dialog.items_container.gameObject, building_item);
                BuildingsUnlockedItem item = new_item.GetComponent<BuildingsUnlockedItem>();

                TooltipTarget t = item.setup_tooltip(item.gameObject, LanguageManager.get_key(cl.name), TooltipType.String);
                if (t != null)
                    t.margin.z = -30f;

                // The item shows the increase in limit, so going from 2 to 3 shows 1, while a
                // building with no current limit shows 0.
                item.init(cl, (int)row.Value == 0 ? 0 : next_limit - (int)row.Value);
            }
        }

        // Items are laid out in a grid of 92 by 92 cells before the container repositions them.
        dialog.items_container.cellWidth = 92;
        dialog.items_container.cellHeight = 92;
        dialog.items_container.Reposition();
    }
}
