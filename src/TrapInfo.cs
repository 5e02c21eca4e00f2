/*
 * Fills the building info dialog for a trap. It shows the next level's build time, the description
 * at a fixed height, the range and the attack type. It adds a damage bar when every level deals
 * damage and a unit-cap row when "_units_affected_sum_cap" is positive. A charges bar and a
 * charge-cost bar follow. has_upgrade decides whether those last two bars show next-level values
 * or pass 0 in their place.
 */
using UnityEngine;

public class TrapInfo : ChargableGunBuildingInfo
{
    public TrapInfo(BuildingInfoDialog buildingInfoDialog, Baseclass baseclass, BuildingBase _object) : base(buildingInfoDialog, baseclass, _object){}
    public override void set_param()
    {
        if(current_level < max_level)
            dialog.time_value.text = StringHelper.seconds_to_time(ObjectBase.class_baseclass_from_name(get_name_from_level(current_level + 1)).stage_length, 4);
        // Keeps the description's x but pins it to y -156 and z 0.
        dialog.description_label.cachedTransform.localPosition  = new Vector3(dialog.description_label.cachedTransform.localPosition.x, -156, 0);
        dialog.description_label.text = base_class.description;
        dialog.setup_param(dialog.pararm1, LanguageManager.get_key("unit_info_dialog_attack_range"), LanguageManager.get_key("unit_info_dialog_range_tiles", base_class.range.ToString()));
        dialog.setup_param(dialog.pararm2, LanguageManager.get_key("unit_info_dialog_attack_type"), (base_class.attack_aoe > 0) ? LanguageManager.get_key("unit_info_dialog_attack_type_aoe") : LanguageManager.get_key("unit_info_dialog_attack_type_single"));
        
        // The damage bar is shown only when the current, next and maximum levels all have positive
        // damage.
        if(base_class.damage > 0 && next_level_baseclass.damage > 0 && max_level_baseclass.damage > 0)
            dialog.setup_bar(null, LanguageManager.get_key("unit_info_dialog_attack"), base_class.damage, next_level_baseclass.damage, 0, max_level_baseclass.damage, "icon_damage");

        if(base_class.get_param<int>("_units_affected_sum_cap") > 0)
            dialog.setup_param(dialog.pararm3, LanguageManager.get_key("trap_info_unit_capacity_sum"), base_class.get_param<int>("_units_affected_sum_cap").ToString());

        // Charges are the building's output truncated to an int and clamped at 0; output 3.7 gives
        // 3, -1 gives 0, and no building gives 0.
        int charges                     = Mathf.Max(0, (building) ? ((int)building.output) : 0);
        if(dialog.has_upgrade){
            // With an upgrade, the bar spans the current, next and maximum capacity and marks the
            // current charges. Without one, it passes 0 as the next value and uses the current
            // capacity as the upper bound.
            charges_bar = dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_charges_number", charges), base_class.capacity, next_level_baseclass.capacity, 0, charges, (float)max_level_baseclass.capacity, "icon_charges");
        }else{
            charges_bar = dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_charges_number", charges), base_class.capacity, 0, 0, charges, base_class.capacity, "icon_charges");
        }
        if(dialog.has_upgrade)
        {
            // The "money" entry of each "charge" drop is parsed and negated, so an entry of -50 is
            // shown as 50.
            var base_cost                   = -float.Parse(Config.reward_manager.get_drop("charge", base_class.costs,1)["money"].ToString());
            var nex_cost                    = -float.Parse(Config.reward_manager.get_drop("charge", next_level_baseclass.costs,1)["money"].ToString());
            var max_cost                    = -float.Parse(Config.reward_manager.get_drop("charge", max_level_baseclass.costs,1)["money"].ToString());
            dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_charge_cost"), base_cost, nex_cost, 0, max_cost, "icon_hud_money");
        }else{
            var base_cost                   = -float.Parse(Config.reward_manager.get_drop("charge", base_class.costs,1)["money"].ToString());
            var max_cost                    = -float.Parse(Config.reward_manager.get_drop("charge", max_level_baseclass.costs,1)["money"].ToString());
            // Without an upgrade, 0 is passed where the next level's cost would go.
            dialog.setup_bar(null, LanguageManager.get_key("building_info_dialog_charge_cost"), base_cost, 0, 0, max_cost, "icon_hud_money");
        }
    }
}
