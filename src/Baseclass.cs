using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The static definition record of an item, building, unit or skill: `new Baseclass(typeof(X), _data)`
/// in each *Base data class, with typed getters over the "_key" entries of its data table.
/// </summary>
public class Baseclass : AbstractBaseclass
{
    // Skill target masks (see ObjectsInRadiusManager.TARGET_*).
    public const int target_self = ObjectsInRadiusManager.TARGET_ME;
    public const int target_friendly = ObjectsInRadiusManager.TARGET_ALLY;

    public Baseclass(Type base_type, Hashtable data) : base(base_type, data)
    {
    }

    public void set_param(string key, object value)
    {
        _data[key] = value;
    }

    /// <summary>
    /// A new object of the record's class: a GameObject named after the item carrying the class as
    /// a component. The caller loads the prefab (load_prefab / Field.add_object).
    /// </summary>
    public ObjectBase get_new_instance()
    {
        GameObject go = new GameObject(item_name);
        return go.AddComponent(_type) as ObjectBase;
    }

    /// <summary>The last level of this record's upgrade chain (following "_produce").</summary>
    public Baseclass max_level()
    {
        Baseclass bc = this;
        for (int guard = 0; guard < 100 && !string.IsNullOrEmpty(bc.produce); guard++)
        {
            Baseclass next = ObjectBase.class_baseclass_from_name(bc.produce);
            if (next == null || next == bc || next.level <= bc.level)
                break;
            bc = next;
        }
        return bc;
    }

    public int class_id { get { return get_param<int>("_id"); } }
    public string name { get { return LanguageManager.get_key(get_param<string>("_name")); } }
    public string description { get { return LanguageManager.get_key(get_param<string>("_description")); } }
    public string item_name { get { return get_param<string>("_item_name"); } }
    public string item_category { get { return get_param<string>("_item_category"); } }
    public string tag { get { return get_param<string>("_tag"); } }
    public string race { get { return get_param<string>("_race"); } }
    public string produce { get { return get_param<string>("_produce"); } }
    public string prefab_path { get { return get_param<string>("_prefab_path"); } }
    public string shop_icon { get { return get_param<string>("_shop_icon"); } }
    public string muzzle_path { get { return get_param<string>("_muzzle_path"); } }
    public string trail_path { get { return get_param<string>("_trail_path"); } }
    public bool shoppable { get { return get_param<bool>("_shoppable"); } }
    public bool is_road { get { return get_param<bool>("_is_road"); } }
    public bool move { get { return get_param<bool>("_move"); } }
    public bool can_to_be_defender { get { return get_param<bool>("_can_to_be_defender"); } }
    public int level { get { return get_param<int>("_level", 1); } }
    public int upgrade_id { get { return get_param<int>("_upgrade"); } }
    public int width { get { return get_param<int>("_width", 1); } }
    public int height { get { return get_param<int>("_height", 1); } }
    public int size { get { return get_param<int>("_size"); } }
    public int capacity { get { return get_param<int>("_capacity"); } }
    public int stack { get { return get_param<int>("_stack", 1); } }
    public int stage_length { get { return get_param<int>("_stage_length"); } }
    public int require_hg_level { get { return get_param<int>("_require_hg_level"); } }
    public int output_perhour { get { return get_param<int>("_output_per_hour"); } }
    public float scale { get { return get_param<float>("_scale", 1f); } }
    public float object_height { get { return get_param<float>("_object_height"); } }
    public float speed { get { return get_param<float>("_speed"); } }
    public float range { get { return get_param<float>("_range"); } }
    public float safety_range { get { return get_param<float>("_safety_range"); } }
    public float attack_rate { get { return get_param<float>("_attack_rate"); } }
    public float attack_aoe { get { return get_param<float>("_attack_aoe"); } }
    public float agr_radius { get { return get_param<float>("_agr_radius"); } }
    public float rotation_speed { get { return get_param<float>("_rotation_speed"); } }
    public float projectile_speed { get { return get_param<float>("_projectile_speed"); } }
    public float primary_damage_multiplier { get { return get_param<float>("_primary_damage_multiplier", 1f); } }
    public RewardData costs { get { return get_param<RewardData>("_costs"); } }

    public float damage { get { return get_total("_damage", 0); } }
    public float armor { get { return get_total("_armor", 0); } }
    public float hitpoints { get { return get_total("_hitpoints", 0); } }

    public float get_total_damage(int level) { return get_total("_damage", level); }
    public float get_total_armor(int level) { return get_total("_armor", level); }
    public float get_total_hitpoints(int level) { return get_total("_hitpoints", level); }

    /// <summary>Price of "create" in gold and money (the costs hold them as negative amounts).</summary>
    public int cost_gold { get { return create_cost("gold"); } }
    public int cost_money { get { return create_cost("money"); } }

    /// <summary>
    /// A per-level stat: a plain number, or an array indexed by level (0-based). Past the end of
    /// the array the last value grows by "_&lt;key&gt;_grow" per level.
    /// </summary>
    private float get_total(string key, int level)
    {
        float[] values = get_param<float[]>(key);
        if (values == null || values.Length == 0)
            return get_param<float>(key);
        level = Mathf.Max(level, 0);
        if (level < values.Length)
            return values[level];
        float grow = get_param<float>(key + "_grow", 1f);
        return values[values.Length - 1] * Mathf.Pow(grow, level - values.Length + 1);
    }

    private int create_cost(string resource)
    {
        RewardData data = costs;
        RewardAction action = data != null ? data.get_action("create") : null;
        if (action == null || action.rolls == null)
            return 0;
        int result = 0;
        foreach (RewardRoll roll in action.rolls)
        {
            Hashtable drop = roll.process_drop();
            if (drop.ContainsKey(resource))
                result -= Convert.ToInt32(drop[resource]);
        }
        return result;
    }
}
