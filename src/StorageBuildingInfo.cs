/*
 * Extends the base building info with a capacity bar for the player user, labelled with the money
 * held when the building is a StorageBase.
 */
using UnityEngine;

public class StorageBuildingInfo : GenericBuildingInfo
{
    public StorageBuildingInfo(BuildingInfoDialog dialog, Baseclass base_class, BuildingBase building) : base(dialog, base_class, building){}

    public override void set_param()
    {
        base.set_param();
        if(!Config.is_player_user())
            return;
        // The as-cast yields null for any other building type, and the label then shows "0".
        StorageBase storage_building    = building as StorageBase;
        // The label key switches on has_upgrade; the bar compares current, next and maximum
        // capacity.
        dialog.setup_bar(null, LanguageManager.get_key((dialog.has_upgrade) ? "building_info_dialog_storage_upgrade" : "building_info_dialog_storage", (storage_building) ? storage_building.money_for_info.format_cost(" ") : "0"), base_class.capacity, next_level_baseclass.capacity, 0, max_level_baseclass.capacity, "icon_hud_money");
    }
}
