/*
 * Describes the clan hall build site as a plain BuildingBase entry and registers its table with
 * the GallarClanHallBuildsite type in a single shared Baseclass.
 */
using System.Collections;
using UnityEngine;


public class GallarClanHallBuildsiteBase : BuildingBase 
{

	/// <summary>
	/// This is the only entry in the document with _shoppable true, shop department "army",
	/// _priority_tag 4 and _level 0. Its only cost is create at -4000 money, with no cancel entry.
	/// It has no _stage_length, _capacity or _require_hg_level keys, and lookups for them return
	/// null. _produce names GallarClanHall, the level 1 item.
	/// </summary>
	private static Hashtable _data = new Hashtable{
		{ "_id"  , 213},
		{ "_name"  , "n_human_clan"},
		{ "_description"  , "d_human_clan"},
		{ "_editor_category"  , "buildings"},
		{ "_super_class"  , "BuildingBase"},
		{ "_is_road"  , false},
		{ "_prefab_path"  , "Prefubs/Buildings/Gallar/gallar_clan_hall"},
		{ "_shop_department"  , "army"},
		{ "_shop_icon"  , "GallarCamp"},
		{ "_shoppable"  , true},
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
		{ "_priority_tag"  , 4},
		{ "_hitpoints"  , 500.0f},
		{ "_scale"  , 1.0f},
		{ "_sort_id"  , 10000},
		{ "_projectile_speed"  , 25.0f},
		{ "_costs"  , new RewardData( new Hashtable(){
		{ "create"  , new RewardAction( new RewardRoll[]{new RewardRoll(0,new RewardItem[]{new RewardItem("money", -4000, 0, 0)})}) }  
	})  },		{ "_item_category"  , "buildings"},
		{ "_primary_damage_multiplier"  , 1.0f},
		{ "_tag"  , "clan_hall"},
		{ "_race"  , "gallar"},
		{ "_width"  , 3},
		{ "_height"  , 3},
		{ "_preview_scale"  , 0.90f},
		{ "_level"  , 0},
		{ "_produce"  , "GallarClanHall"} ,
		{ "_item_name",  "GallarClanHallBuildsite"}
	};
	/// <summary>
	/// _data is initialized first because it is declared earlier, so the Baseclass always receives
	/// the filled table.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(GallarClanHallBuildsite), _data);
	public override Baseclass base_class { get { return _base_class; } }
}
