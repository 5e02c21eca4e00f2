/*
 * Fills the building info dialog for a stash. It shows the next level's build time when one exists
 * and the description. For the player user only, it adds a bar of how much loot is protected at
 * the current, next and maximum level, each computed from that level's "_loot_multiplier".
 */
using UnityEngine;

public class StashBuildingInfo : GenericBuildingInfo
{
	public StashBuildingInfo(BuildingInfoDialog dialog, Baseclass base_class) : base(dialog, base_class){}

    public override void set_param()
    {
        if(current_level < max_level)
            dialog.time_value.text = StringHelper.seconds_to_time(ObjectBase.class_baseclass_from_name(get_name_from_level(current_level + 1)).stage_length, 4);
        dialog.description_label.text = base_class.description;
        // Users who are not the player see only the time and the description.
        if(!Config.is_player_user())
            return;
        float def_loot_multiplier        = base_class.get_param<float>("_loot_multiplier");
        float nex_loot_multiplier        = next_level_baseclass.get_param<float>("_loot_multiplier");
        float max_loot_multiplier        = max_level_baseclass.get_param<float>("_loot_multiplier");
        // Recalculates the available loot so that max_available_resources is current before it is
        // read.
        AttackManager.Instance.calc_avaliable_loot();
        float max_avaliable_loot         = AttackManager.Instance.max_available_resources;

        // Each value is the loot left over after the multiplier's share, rounded; for example,
        // with 10000 available and a multiplier of 0.3, 10000 - 3000 gives 7000.
        dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_stash"), Mathf.Round(max_avaliable_loot - max_avaliable_loot * def_loot_multiplier), Mathf.Round(max_avaliable_loot - max_avaliable_loot * nex_loot_multiplier), 0, Mathf.Round(max_avaliable_loot - max_avaliable_loot * max_loot_multiplier), "icon_hud_money");
    }
}
