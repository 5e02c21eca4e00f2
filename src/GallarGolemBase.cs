/*
 * Defines the fixed stat table for one melee unit type and exposes it through a single shared
 * Baseclass. The static constructor runs once, before the first instance is created or a static
 * member is used. It fills a Hashtable of keyed values, wraps a costs table in RewardData, and
 * hands the table and the GallarGolem type to Baseclass. Every instance then returns that same
 * object from base_class. Values are stored boxed, so each literal's type (int 12, float 7f,
 * float[] or int[]) is the type a reader must unbox to.
 */
using System.Collections;
public class GallarGolemBase : MeleeUnitBase {
    /// <summary>
    /// Holds the finished table only so it can be passed to Baseclass; nothing else in this class
    /// reads it.
    /// </summary>
    private static Hashtable _data;
    /// <summary>
    /// Shared by all instances and built once in the static constructor. It is public and writable,
    /// so an assignment anywhere changes what base_class returns for every golem.
    /// </summary>
    public static Baseclass _base_class;
    public GallarGolemBase() {
    }
    static GallarGolemBase() {
        // Hashtable.Add throws ArgumentException on a repeated key. Adding any key twice here
        // makes the static constructor fail, and the type then can't be used.
        Hashtable basedata1 = new Hashtable();
        basedata1.Add("_id", 12);
        basedata1.Add("_name", "gallar_golem");
        basedata1.Add("_description", "item_default_desc");
        basedata1.Add("_editor_category", "units");
        basedata1.Add("_super_class", "MeleeUnitBase");
        basedata1.Add("_is_road", false);
        basedata1.Add("_prefab_path", "Prefubs/Units/Gallar/gallar_golem");
        basedata1.Add("_shop_department", "units");
        basedata1.Add("_shop_icon", "HumanTank");
        basedata1.Add("_shoppable", true);
        basedata1.Add("_move", true);
        basedata1.Add("_fake", false);
        basedata1.Add("_object_height", 7f);
        // The armor, damage and hitpoints arrays each hold six floats, matching the six create_N
        // and cancel_N cost keys below. new[] with float literals produces float[].
        basedata1.Add("_armor", new[] {
                20f,
                20f,
                20f,
                20f,
                20f,
                20f});
        basedata1.Add("_damage", new[] {
                100f,
                120f,
                150f,
                180f,
                215f,
                260f});
        basedata1.Add("_range", 14f);
        basedata1.Add("_speed", 7f);
        basedata1.Add("_attack_rate", 0.2f);
        basedata1.Add("_attack_aoe", 0f);
        basedata1.Add("_agr_radius", 35f);
        basedata1.Add("_rotation_speed", 7f);
        basedata1.Add("_priority_tag", 3);
        basedata1.Add("_hitpoints", new[] {
                500f,
                600f,
                720f,
                865f,
                1000f,
                1200f});
        basedata1.Add("_scale", 1f);
        basedata1.Add("_sort_id", 7);
        basedata1.Add("_projectile_speed", 25f);
        // Each create_N entry takes a negative money amount and the matching cancel_N gives the
        // same amount back. For example, create_2 is -60 and cancel_2 is 60, so create then cancel
        // at one step nets zero money.
        var __costs_data = new Hashtable();
        __costs_data.Add("create_0", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0, new RewardItem[] {
                                new RewardItem("money", -25, 0, 0)})}));
        __costs_data.Add("create_1", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0, new RewardItem[] {
                                new RewardItem("money", -40, 0, 0)})}));
        __costs_data.Add("create_2", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0, new RewardItem[] {
                                new RewardItem("money", -60, 0, 0)})}));
        __costs_data.Add("create_3", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0, new RewardItem[] {
                                new RewardItem("money", -80, 0, 0)})}));
        __costs_data.Add("create_4", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0, new RewardItem[] {
                                new RewardItem("money", -100, 0, 0)})}));
        __costs_data.Add("create_5", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0, new RewardItem[] {
                                new RewardItem("money", -150, 0, 0)})}));
        __costs_data.Add("cancel_0", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0, new RewardItem[] {
                                new RewardItem("money", 25, 0, 0)})}));
        __costs_data.Add("cancel_1", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0, new RewardItem[] {
                                new RewardItem("money", 40, 0, 0)})}));
        __costs_data.Add("cancel_2", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0, new RewardItem[] {
                                new RewardItem("money", 60, 0, 0)})}));
        __costs_data.Add("cancel_3", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0, new RewardItem[] {
                                new RewardItem("money", 80, 0, 0)})}));
        __costs_data.Add("cancel_4", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0, new RewardItem[] {
                                new RewardItem("money", 100, 0, 0)})}));
        __costs_data.Add("cancel_5", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0, new RewardItem[] {
                                new RewardItem("money", 150, 0, 0)})}));
        basedata1.Add("_costs", new RewardData(__costs_data));
        basedata1.Add("_item_category", "units");
        basedata1.Add("_race", "gallar");
        basedata1.Add("_primary_damage_multiplier", 2f);
        basedata1.Add("_physics_size", 2f);
        basedata1.Add("_selection_size", 0f);
        basedata1.Add("_size", 10);
        // This is stored as a boxed int. Changing a literal's type, such as 10103 to 10103f or 2f
        // to 2, changes the boxed type and makes any unboxing to the old type throw
        // InvalidCastException.
        basedata1.Add("_upgrade", 10103);
        basedata1.Add("_can_to_be_defender", true);
        basedata1.Add("_preview_scale", 4f);
        basedata1.Add("_damage_bonus", 0f);
        basedata1.Add("_damage_grow", 1.04f);
        basedata1.Add("_armor_grow", 1.04f);
        basedata1.Add("_hitpoints_grow", 1.04f);
        basedata1.Add("_shadow_size", 3f);
        basedata1.Add("_ai_attack_reaction", true);
        basedata1.Add("_support", false);
        // Inferred as int[] with two entries, unlike the float[] stat arrays above.
        basedata1.Add("_priorities", new[] {
                5,
                -1});
        basedata1.Add("_stage_length", 1200);
        basedata1.Add("_tag", "unit7");
        basedata1.Add("_item_name", "GallarGolem");
        _data = basedata1;
        _base_class = new Baseclass(typeof(GallarGolem), _data);
    }
    /// <summary>
    /// Returns the one static instance, so every golem shares the same stats and costs without a
    /// per-instance copy.
    /// </summary>
    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
