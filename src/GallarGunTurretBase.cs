/*
 * Describes the first working level of the gun turret chain as a keyed Hashtable. The static
 * constructor builds it once and passes it, with the GallarGunTurret type, to a single shared
 * Baseclass that base_class returns for every instance. Unlike the golem, each stat here is a
 * single float rather than a six-step array. _produce names GallarGunTurretLevel2, the entry one
 * level up.
 */
using System.Collections;
public class GallarGunTurretBase : GallarTurretBase {
    private static Hashtable _data;
    public static Baseclass _base_class;
    public GallarGunTurretBase() {
    }
    static GallarGunTurretBase() {
        Hashtable basedata1 = new Hashtable();
        basedata1.Add("_id", 187);
        basedata1.Add("_name", "n_gallar_gun");
        basedata1.Add("_description", "d_gallar_gun");
        basedata1.Add("_editor_category", "buildings");
        basedata1.Add("_super_class", "GallarTurretBase");
        basedata1.Add("_is_road", false);
        basedata1.Add("_prefab_path", "Prefubs/Buildings/Gallar/gallar_gun_turret");
        basedata1.Add("_shop_department", "buildings");
        basedata1.Add("_shop_icon", "GallarTurret");
        basedata1.Add("_shoppable", false);
        basedata1.Add("_move", true);
        basedata1.Add("_fake", false);
        basedata1.Add("_object_height", 5.5f);
        basedata1.Add("_armor", 1f);
        basedata1.Add("_damage", 3f);
        basedata1.Add("_range", 40f);
        basedata1.Add("_speed", 0f);
        basedata1.Add("_attack_rate", 4f);
        basedata1.Add("_attack_aoe", 0f);
        basedata1.Add("_agr_radius", 0f);
        basedata1.Add("_rotation_speed", 0f);
        basedata1.Add("_priority_tag", 1);
        basedata1.Add("_hitpoints", 200f);
        basedata1.Add("_scale", 1f);
        basedata1.Add("_sort_id", 10000);
        basedata1.Add("_projectile_speed", 0f);
        var __costs_data = new Hashtable();
        // Only a cancel cost is defined, returning 300 money. This level has no create entry,
        // unlike the buildsite that produces it and the levels above it.
        __costs_data.Add("cancel", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0, new RewardItem[] {
                                new RewardItem("money", 300, 0, 0)})}));
        basedata1.Add("_costs", new RewardData(__costs_data));
        basedata1.Add("_item_category", "buildings");
        basedata1.Add("_primary_damage_multiplier", 1f);
        basedata1.Add("_tag", "turret1");
        basedata1.Add("_race", "human");
        basedata1.Add("_width", 2);
        basedata1.Add("_height", 2);
        basedata1.Add("_preview_scale", 1f);
        // Links this level 1 entry to the next one: GallarGunTurretLevel2 is defined with _level
        // 2, so following _produce climbs the chain one level at a time.
        basedata1.Add("_produce", "GallarGunTurretLevel2");
        basedata1.Add("_level", 1);
        // Each level sets its own _stage_length; it is 60 here against 900 at level 2.
        basedata1.Add("_stage_length", 60);
        basedata1.Add("_priorities", new[] {
                -1});
        basedata1.Add("_item_name", "GallarGunTurret");
        _data = basedata1;
        _base_class = new Baseclass(typeof(GallarGunTurret), _data);
    }
    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
