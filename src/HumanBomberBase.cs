/*
 * Builds the fixed stat table of a human melee unit once per process and wraps it, with the
 * concrete HumanBomber type, in a shared Baseclass that every instance hands out through the
 * base_class override. The static constructor runs before the first instance is made or any static
 * member is read, so _data and _base_class are already filled by then. All instances share the
 * same Hashtable and Baseclass objects, so a change to either is seen by every bomber.
 */
using UnityEngine;
using System.Collections;

public class HumanBomberBase : MeleeUnitBase
{
    /// <summary>
    /// Private copy of the table; after the static constructor it is reached only through the
    /// Baseclass built from it.
    /// </summary>
    private static Hashtable _data;
    public static Baseclass _base_class;

    public HumanBomberBase()
    {}

    static HumanBomberBase()
    {
        // Armor, damage and hitpoints each hold six values, matching the six create_ and cancel_
        // cost keys. Each cancel_N gives back the money that create_N takes: create_2 charges 4000
        // and cancel_2 returns 4000. _super_class names MeleeUnitBase as a string, so it has to be
        // kept in step with the real base class by hand.
        _data = new Hashtable()
        {{"_id", 260}, {"_name", "human_bomber"}, {"_description", "item_default_desc"}, {"_editor_category", "units"}, {"_super_class", "MeleeUnitBase"}, {"_is_road", false}, {"_prefab_path", "Prefubs/Units/Human/bomber"}, {"_shop_department", "units"}, {"_shop_icon", "HumanBomber"}, {"_shoppable", true}, {"_move", true}, {"_fake", false}, {"_object_height", 7.0f}, {"_armor", new float [] { 1,1,1,1,1,1}}, {"_damage", new float [] { 12,16,24,32,46,60}}, {"_range", 1.0f}, {"_speed", 12.0f}, {"_attack_rate", 1.0f}, {"_attack_aoe", 10.0f}, {"_agr_radius", 35.0f}, {"_rotation_speed", 7.0f}, {"_priority_tag", 3}, {"_hitpoints", new float [] { 28,48,100,120,160,200}}, {"_scale", 1.0f}, {"_sort_id", 4}, {"_projectile_speed", 25.0f}, {"_costs", new RewardData(new Hashtable() {{"create_0", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", -2000, 0, 0) }) })}, {"create_1", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", -3000, 0, 0) }) })}, {"create_2", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", -4000, 0, 0) }) })}, {"create_3", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", -5000, 0, 0) }) })}, {"create_4", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", -6000, 0, 0) }) })}, {"create_5", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", -8000, 0, 0) }) })}, {"cancel_0", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", 2000, 0, 0) }) })}, {"cancel_1", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", 3000, 0, 0) }) })}, {"cancel_2", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", 4000, 0, 0) }) })}, {"cancel_3", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", 5000, 0, 0) }) })}, {"cancel_4", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", 6000, 0, 0) }) })}, {"cancel_5", new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("money", 8000, 0, 0) }) })}})}, {"_item_category", "units"}, {"_race", "human"}, {"_primary_damage_multiplier", 40.0f}, {"_physics_size", 2.0f}, {"_selection_size", 4.0f}, {"_size", 4}, {"_upgrade", 10009}, {"_can_to_be_defender", true}, {"_preview_scale", 4.0f}, {"_damage_bonus", 1.0f}, {"_damage_grow", 1.0f}, {"_armor_grow", 1.04f}, {"_hitpoints_grow", 1.04f}, {"_shadow_size", 3.0f}, {"_ai_attack_reaction", false}, {"_support", false}, {"_priorities", new int [] { 2, -1}}, {"_attack_icon", "icon_damage"}, {"_stage_length", 120}, {"_skills", new Hashtable() { {"RepairingNanorobots", 3}, {"BomberJetEngine", 4}, {"SapperNanorobots", 5} }}, {"_tag", "unit10"}, {"_item_name", "HumanBomber"} }

;
        // _data must be assigned first because it is passed here. The type given is HumanBomber,
        // not this class.
        _base_class = new Baseclass(typeof(HumanBomber), _data);

    }

    public override Baseclass base_class
    {
        // Returns the one static object, so no instance has its own copy.
        get{ return _base_class; }
    }

}
