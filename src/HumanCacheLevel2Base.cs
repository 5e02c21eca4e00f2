/*
 * Second upgraded stash level. The static constructor fills a table and registers it once with the
 * HumanCacheLevel2 type, and all instances share the result through base_class.
 */
using UnityEngine;
using System.Collections;

public class HumanCacheLevel2Base : HumanCacheControllerBase
{
    private static Hashtable _data;
    public static Baseclass _base_class;

    public HumanCacheLevel2Base()
    {}

    static HumanCacheLevel2Base()
    {
        // Create costs 100000 and cancel returns 50000, half of it; _produce moves on to
        // HumanCacheLevel3. Compared with level 1, _stage_length rises from 10800 to 28800 and
        // _require_hg_level from 3 to 4, while _loot_multiplier falls from 0.9 to 0.85.
        _data = new Hashtable()
        {{"_id", 51}, {"_name", "n_human_cache"}, {"_description", "d_human_cache"}, {"_editor_category", "buildings"}, {"_super_class", "HumanCacheControllerBase"}, {"_is_road", false}, {"_prefab_path", "Prefubs/Buildings/Human/human_stash"}, {"_shop_department", "buildings"}, {"_shop_icon", "{0}/images/icons/HumanStash.png"}, {"_shoppable", false}, {"_move", true}, {"_fake", true}, {"_object_height", 6.0f}, {"_armor", 1.0f}, {"_damage", 0.0f}, {"_range", 0.0f}, {"_speed", 0.0f}, {"_attack_rate", 0.0f}, {"_attack_aoe", 0.0f}, {"_agr_radius", 0.0f}, {"_rotation_speed", 0.0f}, {"_priority_tag", 4}, {"_hitpoints", 1.0f}, {"_scale", 1.0f}, {"_sort_id", 10000}, {"_projectile_speed", 25.0f}, {"_costs", new RewardData(new Hashtable() {{"create", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", -100000, 0, 0) }) })}, {"cancel", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", 50000, 0, 0) }) })}})}, {"_item_category", "buildings"}, {"_primary_damage_multiplier", 1.0f}, {"_tag", "stash"}, {"_race", "human"}, {"_width", 2}, {"_height", 2}, {"_preview_scale", 1.5f}, {"_produce", "HumanCacheLevel3"}, {"_level", 2}, {"_stage_length", 28800}, {"_require_hg_level", 4}, {"_loot_multiplier", 0.85f}, {"_item_name", "HumanCacheLevel2"} }

;
        // Built after _data is set, so the table passed in is not null.
        _base_class = new Baseclass(typeof(HumanCacheLevel2), _data);

    }

    public override Baseclass base_class
    {
        get{ return _base_class; }
    }

}
