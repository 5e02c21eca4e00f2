/*
 * Shoppable level 0 human camp in the army department, whose _produce names HumanCamp. Its table
 * is built once and bound to HumanCampBuildsite in a shared Baseclass.
 */
using UnityEngine;
using System.Collections;

public class HumanCampBuildsiteBase : BuildingBase
{
    private static Hashtable _data;
    public static Baseclass _base_class;

    public HumanCampBuildsiteBase()
    {}

    static HumanCampBuildsiteBase()
    {
        // Create takes 250 money, and unlike the stash buildsite no cancel entry is listed.
        // _require_hg_level is 1, the lowest shown, and the 400 hitpoints and 4 by 4 footprint
        // match HumanCamp.
        _data = new Hashtable()
        {{"_id", 99}, {"_name", "n_human_camp"}, {"_description", "d_human_camp"}, {"_editor_category", "buildings"}, {"_super_class", "BuildingBase"}, {"_is_road", false}, {"_prefab_path", "Prefubs/Buildings/Human/human_camp"}, {"_shop_department", "army"}, {"_shop_icon", "{0}/images/icons/HumanCamp.png"}, {"_shoppable", true}, {"_move", true}, {"_fake", false}, {"_object_height", 14.0f}, {"_armor", 1.0f}, {"_damage", 0.0f}, {"_range", 0.0f}, {"_speed", 0.0f}, {"_attack_rate", 0.0f}, {"_attack_aoe", 0.0f}, {"_agr_radius", 0.0f}, {"_rotation_speed", 0.0f}, {"_priority_tag", 4}, {"_hitpoints", 400.0f}, {"_scale", 1.0f}, {"_sort_id", 5}, {"_projectile_speed", 25.0f}, {"_costs", new RewardData(new Hashtable() {{"create", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", -250, 0, 0) }) })}})}, {"_item_category", "buildings"}, {"_primary_damage_multiplier", 1.0f}, {"_tag", "camp"}, {"_race", "human"}, {"_width", 4}, {"_height", 4}, {"_level", 0}, {"_preview_scale", 0.5f}, {"_produce", "HumanCamp"}, {"_require_hg_level", 1}, {"_item_name", "HumanCampBuildsite"} }

;
        _base_class = new Baseclass(typeof(HumanCampBuildsite), _data);

    }

    public override Baseclass base_class
    {
        // Returns the single static object.
        get{ return _base_class; }
    }

}
