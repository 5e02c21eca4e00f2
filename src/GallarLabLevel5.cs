/*
 * Defines the level-5 stage of the Gallar lab. One static Hashtable holds its settings, the static
 * constructor pairs that table with the GallarLabLevel5 type in a Baseclass, and the base_class
 * override returns the same object to each instance. Its _produce value names GallarLabLevel6 as
 * the next upgrade.
 */
using System.Collections;

public class GallarLabLevel5 : GallarLabLevel5Base
{

}

public class GallarLabLevel5Base : UpgradesLaboratoryBase
{
    /// <summary>
    /// The create charge jumps to 610000 money, and the cancel refund stays at half, 305000.
    /// _stage_length is 216000 and _require_hg_level is 8. Hitpoints are 300f, ten above level 4.
    /// The _units_produce array is built once with the table and shared through the Baseclass.
    /// </summary>
    private static Hashtable _data = new Hashtable
    {
        { "_id", 243},
        { "_name", "n_gallar_lab"},
        { "_description", "d_gallar_lab"},
        { "_editor_category", "buildings"},
        { "_super_class", "UpgradesLaboratoryBase"},
        { "_is_road", false},
        { "_prefab_path", "Prefubs/Buildings/Gallar/gallar_lab"},
        { "_shop_department", "buildings"},
        { "_shop_icon", "GallarLab"},
        { "_shoppable", false},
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
        { "_priority_tag", 0},
        { "_hitpoints", 300f},
        { "_scale", 1f},
        { "_sort_id", 10000},
        { "_projectile_speed", 25f},
        { "_costs", new RewardData(new Hashtable{
						{ "create", new RewardAction(new RewardRoll(0, new RewardItem("money", -610000)))},
						{ "cancel", new RewardAction(new RewardRoll(0, new RewardItem("money", 305000)))},
					})},
        { "_item_category", "buildings"},
        { "_primary_damage_multiplier", 1f},
        { "_tag", "lab"},
        { "_race", "human"},
        { "_width", 4},
        { "_height", 4},
        { "_preview_scale", 0.8f},
        { "_produce", "GallarLabLevel6"},
        { "_stage_length", 216000},
        { "_require_hg_level", 8},
        { "_level", 5},
        { "_units_produce", new string[]{
						"GallarBerserker", 
						"GallarWitch", 
						"GallarServant", 
						"GallarCleric", 
						"GallarOppressor", 
						"GallarIceMage", 
						"GallarGolem", 
						"GallarAvatar", 
					}},
        { "_item_name", "GallarLabLevel5"}
	};

	public static Baseclass _base_class;
    /// <summary>
    /// The _data field initializer completes before this body, so the table handed to Baseclass is
    /// fully populated. The constructor runs once per type.
    /// </summary>
    static GallarLabLevel5Base()
    {
        _base_class = new Baseclass(typeof(GallarLabLevel5), _data);
    }

	/// <summary>
	/// Every instance returns this one static object rather than building its own.
	/// </summary>
	public override Baseclass base_class
	{
       get
       {
           return _base_class;
       }
   }
}
