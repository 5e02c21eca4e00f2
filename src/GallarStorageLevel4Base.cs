/// <summary>
/// Declares storage level 4's constant data. The static constructor builds one Hashtable of
/// settings and hands it, with the GallarStorageLevel4 type, to the Baseclass that base_class
/// returns for all instances. Level 3 names this class in its _produce, and this class names level
/// 5 in turn.
/// </summary>
public class GallarStorageLevel4Base : GallarStorageControlerBase
{
    #region Properties and Fields
    private static System.Collections.Hashtable _data;
    public static Baseclass _base_class;
    #endregion

    #region Inherited Properties
    /// <summary>
    /// Returns the class-wide static field rather than any per-instance value.
    /// </summary>
    public override Baseclass base_class
    {
        get
        {
            return _base_class;
        }
    }
    #endregion

    #region Constructors
    static GallarStorageLevel4Base()
    {
        _data = new System.Collections.Hashtable();
        _data.Add("_id", 163);
        _data.Add("_name", "n_human_storage");
        _data.Add("_description", "d_human_storage");
        _data.Add("_editor_category", "buildings");
        _data.Add("_super_class", "GallarStorageControlerBase");
        _data.Add("_is_road", false);
        _data.Add("_prefab_path", "Prefubs/Buildings/Gallar/gallar_storage");
        _data.Add("_shop_department", "buildings");
        _data.Add("_shop_icon", "GallarStorage");
        _data.Add("_shoppable", false);
        _data.Add("_move", true);
        _data.Add("_fake", false);
        _data.Add("_object_height", 10f);
        _data.Add("_armor", 1f);
        _data.Add("_damage", 0f);
        _data.Add("_range", 0f);
        _data.Add("_speed", 0f);
        _data.Add("_attack_rate", 0f);
        _data.Add("_attack_aoe", 0f);
        _data.Add("_agr_radius", 0f);
        _data.Add("_rotation_speed", 0f);
        _data.Add("_priority_tag", 5);
        // Hitpoints rise from 800 at level 2 through 900 at level 3 to 1100 here.
        _data.Add("_hitpoints", 1100f);
        _data.Add("_scale", 1f);
        _data.Add("_sort_id", 10000);
        _data.Add("_projectile_speed", 25f);
        // Create costs 7200 money, cancel returns 3100, and upgrade gives max_money 14500, half of
        // the 29000 _capacity below.
        _data.Add("_costs", new RewardData(new System.Collections.Hashtable { { "create", new RewardAction(new RewardRoll(0, new RewardItem("money", -7200, 0, 0))) }, { "upgrade", new RewardAction(new RewardRoll(0, new RewardItem("max_money", 14500, 0, 0))) }, { "cancel", new RewardAction(new RewardRoll(0, new RewardItem("money", 3100, 0, 0))) } })
);
        _data.Add("_item_category", "buildings");
        _data.Add("_primary_damage_multiplier", 1f);
        _data.Add("_tag", "storage");
        _data.Add("_race", "human");
        _data.Add("_width", 2);
        _data.Add("_height", 2);
        _data.Add("_preview_scale", 1f);
        _data.Add("_produce", "GallarStorageLevel5");
        _data.Add("_stage_length", 7200);
        // Doubles the 14500 capacity of level 3.
        _data.Add("_capacity", 29000);
        _data.Add("_level", 4);
        // Requires hg level 3, one more than levels 2 and 3 require.
        _data.Add("_require_hg_level", 3);
        _data.Add("_item_name", "GallarStorageLevel4");
        _base_class = new Baseclass(typeof(GallarStorageLevel4), _data);
    }
    #endregion
}
