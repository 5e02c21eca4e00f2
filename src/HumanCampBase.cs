/*
 * Stats for the first built level of the human camp. The static constructor wraps them once into a
 * Baseclass for HumanCamp that every instance returns.
 */
using UnityEngine;
using System.Collections;

public class HumanCampBase : HumanCampControllerBase
{
    private static Hashtable _data;
    public static Baseclass _base_class;

    public HumanCampBase()
    {}

    static HumanCampBase()
    {
        // Only a cancel refund of 125 is listed, half of the 250 the buildsite's create takes.
        // _capacity is 24, _protectors_capacity is 5, and _produce leads to HumanCampLevel2.
        // Unlike the buildsite, _priority_tag is 0 instead of 4, and there is no _require_hg_level
        // key.
        _data = new Hashtable()
        {{"_id", 100}, {"_name", "n_human_camp"}, {"_description", "d_human_camp"}, {"_editor_category", "buildings"}, {"_super_class", "HumanCampControllerBase"}, {"_is_road", false}, {"_prefab_path", "Prefubs/Buildings/Human/human_camp"}, {"_shop_department", "buildings"}, {"_shop_icon", "{0}/images/icons/HumanCamp.png"}, {"_shoppable", false}, {"_move", true}, {"_fake", false}, {"_object_height", 14.0f}, {"_armor", 1.0f}, {"_damage", 0.0f}, {"_range", 0.0f}, {"_speed", 0.0f}, {"_attack_rate", 0.0f}, {"_attack_aoe", 0.0f}, {"_agr_radius", 0.0f}, {"_rotation_speed", 0.0f}, {"_priority_tag", 0}, {"_hitpoints", 400.0f}, {"_scale", 1.0f}, {"_sort_id", 10000}, {"_projectile_speed", 25.0f}, {"_costs", new RewardData(new Hashtable() {{"cancel", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", 125, 0, 0) }) })}})}, {"_item_category", "buildings"}, {"_primary_damage_multiplier", 1.0f}, {"_tag", "camp"}, {"_race", "human"}, {"_width", 4}, {"_height", 4}, {"_preview_scale", 0.5f}, {"_produce", "HumanCampLevel2"}, {"_capacity", 24}, {"_protectors_capacity", 5}, {"_stage_length", 60}, {"_level", 1}, {"_item_name", "HumanCamp"} }

;
        _base_class = new Baseclass(typeof(HumanCamp), _data);

    }

    public override Baseclass base_class
    {
        get{ return _base_class; }
    }

}
