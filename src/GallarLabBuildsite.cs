/*
 * Declares the settings for the Gallar lab build site as one static Hashtable of keyed values.
 * When the static constructor runs, the table is bound to the empty GallarLabBuildsite subclass in
 * a single Baseclass object. Every instance then returns that shared object through the base_class
 * override.
 */
using System.Collections;

public class GallarLabBuildsite : GallarLabBuildsiteBase
{

}

public class GallarLabBuildsiteBase : BuildingBase
{
    /// <summary>
    /// Values are boxed as object, so a reader must cast back to the stored type: int for ids,
    /// counts and sizes, float for the stats. Hashtable.Add throws on a duplicate key, and here
    /// that would make the type initializer fail. The only cost is a create entry of -95000 money,
    /// with no cancel refund, unlike the upgrade levels.
    /// </summary>
    private static Hashtable _data = new Hashtable
    {
        { "_id", 238},
        { "_name", "n_gallar_lab"},
        { "_description", "d_gallar_lab"},
        { "_editor_category", "buildings"},
        { "_super_class", "BuildingBase"},
        { "_is_road", false},
        { "_prefab_path", "Prefubs/Buildings/Gallar/gallar_lab"},
        { "_shop_department", "army"},
        { "_shop_icon", "GallarLab"},
        { "_shoppable", true},
        { "_move", true},
        { "_fake", false},
        { "_object_height", 17.5f},
        { "_armor", 1f},
        { "_damage", 0f},
        { "_range", 0f},
        { "_speed", 0f},
        { "_attack_rate", 0f},
        { "_attack_aoe", 0f},
        { "_agr_radius", 0f},
        { "_rotation_speed", 0f},
        { "_priority_tag", 4},
        { "_hitpoints", 250f},
        { "_scale", 1f},
        { "_sort_id", 10000},
        { "_projectile_speed", 25f},
        { "_costs", new RewardData(new Hashtable{
						{ "create", new RewardAction(new RewardRoll(0, new RewardItem("money", -95000)))},
					})},
        { "_item_category", "buildings"},
        { "_primary_damage_multiplier", 1f},
        { "_tag", "lab"},
        { "_race", "gallar"},
        { "_width", 4},
        { "_height", 4},
        { "_preview_scale", 0.8f},
        { "_level", 0},
        { "_produce", "GallarLab"},
        { "_item_name", "GallarLabBuildsite"}
	};

	public static Baseclass _base_class;
    /// <summary>
    /// C# runs the _data field initializer before this constructor body, so the table is already
    /// filled when Baseclass receives it. The constructor runs once, before the first instance is
    /// made or a static member is used.
    /// </summary>
    static GallarLabBuildsiteBase()
    {
        _base_class = new Baseclass(typeof(GallarLabBuildsite), _data);
    }

	/// <summary>
	/// Returns the one static object rather than a per-instance copy, so every GallarLabBuildsite
	/// reports the same settings.
	/// </summary>
	public override Baseclass base_class
	{
       get
       {
           return _base_class;
       }
   }
}
