/*
 * Sets the level 4 clan hall attributes and registers them with the GallarClanHallLevel4 type
 * through a single static Baseclass that every instance returns from base_class.
 */
using System.Collections;
using UnityEngine;


public class GallarClanHallLevel4Base : UpgradesLaboratoryBase 
{

	/// <summary>
	/// This has the highest clan hall values in the document: 2000 hitpoints, capacity 25, hg
	/// requirement 10 and a create cost of -3900000 money, with no cancel entry. _stage_length is
	/// 230400. _produce names GallarClanHallLevel5 as the next step, and the 3 by 3 footprint stays
	/// the same as the other levels.
	/// </summary>
	private static Hashtable _data = new Hashtable{
		{ "_id"  , 217},
		{ "_name"  , "n_gallar_clan"},
		{ "_description"  , "d_gallar_clan"},
		{ "_editor_category"  , "buildings"},
		{ "_super_class"  , "UpgradesLaboratoryBase"},
		{ "_is_road"  , false},
		{ "_prefab_path"  , "Prefubs/Buildings/Gallar/gallar_clan_hall"},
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
		{ "_hitpoints"  , 2000.0f},
		{ "_scale"  , 1.0f},
		{ "_sort_id"  , 10000},
		{ "_projectile_speed"  , 25.0f},
		{ "_costs"  , new RewardData( new Hashtable(){
		{ "create"  , new RewardAction( new RewardRoll[]{new RewardRoll(0,new RewardItem[]{new RewardItem("money", -3900000, 0, 0)})}) }  
	})  },		{ "_item_category"  , "buildings"},
		{ "_primary_damage_multiplier"  , 1.0f},
		{ "_tag"  , "clan_hall"},
		{ "_race"  , "human"},
		{ "_width"  , 3},
		{ "_height"  , 3},
		{ "_preview_scale"  , 0.90f},
		{ "_produce"  , "GallarClanHallLevel5"},
		{ "_stage_length"  , 230400},
		{ "_require_hg_level"  , 10},
		{ "_capacity"  , 25},
		{ "_level"  , 4} ,
		{ "_item_name",  "GallarClanHallLevel4"}
	};
	/// <summary>
	/// Static initializers run top to bottom, so _data must stay declared above this field.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(GallarClanHallLevel4), _data);
	public override Baseclass base_class { get { return _base_class; } }
}
