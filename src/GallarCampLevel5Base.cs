/*
 * Holds the static attribute table for level 5 of the camp building and wraps it, with the
 * GallarCampLevel5 type, in one Baseclass at type initialization. The base_class override returns
 * that shared object, so every level 5 camp reads identical values.
 */
using System.Collections;
using UnityEngine;


public class GallarCampLevel5Base : GallarCampControlerBase 
{

	/// <summary>
	/// The cancel entry is half the create amount: -630000 to build and 315000 back on cancel.
	/// Capacity is 40, which is 5 more than level 4. _produce names GallarCampLevel6 as the next
	/// level.
	/// </summary>
	private static Hashtable _data = new Hashtable{
		{ "_id"  , 224},
		{ "_name"  , "n_gallar_camp"},
		{ "_description"  , "d_gallar_camp"},
		{ "_editor_category"  , "buildings"},
		{ "_super_class"  , "GallarCampControlerBase"},
		{ "_is_road"  , false},
		{ "_prefab_path"  , "Prefubs/Buildings/Gallar/gallar_camp"},
		{ "_shop_department"  , "buildings"},
		{ "_shop_icon"  , "GallarCamp"},
		{ "_shoppable"  , false},
		{ "_move"  , true},
		{ "_fake"  , false},
		{ "_object_height"  , 14.0f},
		{ "_armor"  , 1.0f},
		{ "_damage"  , 0.0f},
		{ "_range"  , 0.0f},
		{ "_speed"  , 0.0f},
		{ "_attack_rate"  , 0.0f},
		{ "_attack_aoe"  , 0.0f},
		{ "_agr_radius"  , 0.0f},
		{ "_rotation_speed"  , 0.0f},
		{ "_priority_tag"  , 0},
		{ "_hitpoints"  , 900.0f},
		{ "_scale"  , 1.0f},
		{ "_sort_id"  , 10000},
		{ "_projectile_speed"  , 25.0f},
		{ "_costs"  , new RewardData( new Hashtable(){
		{ "create"  , new RewardAction( new RewardRoll[]{new RewardRoll(0,new RewardItem[]{new RewardItem("money", -630000, 0, 0)})}) }, 
		{ "cancel"  , new RewardAction( new RewardRoll[]{new RewardRoll(0,new RewardItem[]{new RewardItem("money", 315000, 0, 0)})}) }  
	})  },		{ "_item_category"  , "buildings"},
		{ "_primary_damage_multiplier"  , 1.0f},
		{ "_tag"  , "camp"},
		{ "_race"  , "human"},
		{ "_width"  , 5},
		{ "_height"  , 5},
		{ "_preview_scale"  , 0.5f},
		{ "_produce"  , "GallarCampLevel6"},
		{ "_capacity"  , 40},
		{ "_stage_length"  , 129600},
		{ "_level"  , 5},
		{ "_require_hg_level"  , 5} ,
		{ "_item_name",  "GallarCampLevel5"}
	};
	/// <summary>
	/// _data is declared above, so it is already filled when this line runs. Declared below, it
	/// would still be null here.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(GallarCampLevel5), _data);
	public override Baseclass base_class { get { return _base_class; } }
}
