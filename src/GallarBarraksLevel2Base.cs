/*
 * Holds the level-2 barracks table and shares it through one Baseclass built with
 * typeof(GallarBarraksLevel2). Its _produce names GallarBarraksLevel3, continuing the chain from
 * GallarBarraks.
 */
using System.Collections;


/// <summary>
/// Uses the same parent as the other levelled barracks tables.
/// </summary>
public class GallarBarraksLevel2Base : GallarBarrakControlerBase
{
	/// <summary>
	/// Create costs 7500 money and cancel returns 3750, half of it. Hitpoints rise from 300 at
	/// level 1 to 350, and capacity rises from 25 to 35. _units_produce adds GallarWitch after
	/// GallarBerserker. _require_hg_level is 3. _quest_tags is a one-element string array, a key
	/// that among these barracks tables only this one and level 5 carry.
	/// </summary>
	private static Hashtable _data = new Hashtable()
	{
		{ "_id"      , 230       }
		, 
		{ "_name"      , "n_gallar_barraks"       }
		, 
		{ "_description"      , "d_gallar_barraks"       }
		, 
		{ "_editor_category"      , "buildings"       }
		, 
		{ "_super_class"      , "GallarBarrakControlerBase"       }
		, 
		{ "_is_road"      , false       }
		, 
		{ "_prefab_path"      , "Prefubs/Buildings/Gallar/gallar_barrak"       }
		, 
		{ "_shop_department"      , "buildings"       }
		, 
		{ "_shop_icon"      , "GallarBarraks"       }
		, 
		{ "_shoppable"      , false       }
		, 
		{ "_move"      , true       }
		, 
		{ "_fake"      , false       }
		, 
		{ "_object_height"      , 7f       }
		, 
		{ "_armor"      , 1f       }
		, 
		{ "_damage"      , 0f       }
		, 
		{ "_range"      , 0f       }
		, 
		{ "_speed"      , 0f       }
		, 
		{ "_attack_rate"      , 0f       }
		, 
		{ "_attack_aoe"      , 0f       }
		, 
		{ "_agr_radius"      , 0f       }
		, 
		{ "_rotation_speed"      , 0f       }
		, 
		{ "_priority_tag"      , 4       }
		, 
		{ "_hitpoints"      , 350f       }
		, 
		{ "_scale"      , 1f       }
		, 
		{ "_sort_id"      , 10000       }
		, 
		{ "_projectile_speed"      , 25f       }
		, 
		{ "_costs"      , new RewardData( new Hashtable() {
			{ "create"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", -7500,0,0 )
		} )
	}) }
		, 
		{ "cancel"      , new RewardAction( new RewardRoll[]
	{
		new RewardRoll( 0,new RewardItem[] {
				new RewardItem( "money", 3750,0,0 )
		} )
	}) }
		, 
 } ) }
		, 
		{ "_item_category"      , "buildings"       }
		, 
		{ "_primary_damage_multiplier"      , 1f       }
		, 
		{ "_tag"      , "barraks"       }
		, 
		{ "_race"      , "human"       }
		, 
		{ "_width"      , 4       }
		, 
		{ "_height"      , 4       }
		, 
		{ "_produce"      , "GallarBarraksLevel3"       }
		, 
		{ "_capacity"      , 35       }
		, 
		{ "_units_produce"      , new string[] {  "GallarBerserker","GallarWitch" }       }
		, 
		{ "_stage_length"      , 1200       }
		, 
		{ "_preview_scale"      , 0.8f       }
		, 
		{ "_level"      , 2       }
		, 
		{ "_require_hg_level"      , 3       }
		, 
		{ "_quest_tags"      , new string[] {  "brracks_lvl2" }       }
		, 
		{ "_item_name"      , "GallarBarraksLevel2"       }
		
	}
;
	
	/// <summary>
	/// Must stay below _data: static initializers run top to bottom, and an earlier position would
	/// give the constructor null.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(GallarBarraksLevel2), _data );
	/// <summary>
	/// Returns the one static object shared by every GallarBarraksLevel2 instance.
	/// </summary>
	public override Baseclass base_class  { get { return _base_class; } }
}
