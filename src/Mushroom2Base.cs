/*
 * Describes the second mushroom decoration as a static settings table handed, with the Mushroom2
 * type, to one shared Baseclass. It costs money -500 to remove, and its "finish_remove" roll of
 * 100 holds one gold item banded 0 to 50.
 */
using System.Collections;

public class Mushroom2Base : NatureObjectBase 
{ 
	/// <summary>
	/// "_width" and "_height" are boxed ints here while most stats are boxed floats, so any reader
	/// must unbox each key as the type it was stored with.
	/// </summary>
	static Hashtable _data = new Hashtable {			
			{"_id", 157} ,
			{"_name", "Mushroom2"} ,
			{"_description", "item_default_desc"} ,
			{"_editor_category", "buildings"} ,
			{"_super_class", "NatureObjectBase"} ,
			{"_is_road", false} ,
			{"_prefab_path", "Prefubs/LevelObjects/mushroom_2"} ,
			{"_shop_department", "buildings"} ,
			{"_shop_icon", "mushroom"} ,
			{"_shoppable", false} ,
			{"_move", false} ,
			{"_fake", true} ,
			{"_object_height", (float)5} ,
			{"_armor", (float)1} ,
			{"_damage", (float)0} ,
			{"_range", (float)0} ,
			{"_speed", (float)0} ,
			{"_attack_rate", (float)0} ,
			{"_attack_aoe", (float)0} ,
			{"_agr_radius", (float)0} ,
			{"_rotation_speed", (float)0} ,
			{"_priority_tag", 0} ,
			{"_hitpoints", (float)200} ,
			{"_scale", (float)1.5f} ,
			{"_sort_id", 10000} ,
			{"_projectile_speed", (float)25} ,
			{"_costs", new RewardData(new Hashtable {{"remove", new RewardAction(
        new RewardRoll(0, 
          new RewardItem("money", -500, 0, 0)
        )
      )} ,
			{"finish_remove", new RewardAction(
        new RewardRoll(100, 
          new RewardItem("gold", 1, 0, 50)
        )
      )} })}, 
			{"_item_category", "buildings"} ,
			{"_primary_damage_multiplier", (float)1} ,
			{"_tag", "prop"} ,
			{"_race", "human"} ,
			{"_width", 1} ,
			{"_height", 1} ,
			{"_stage_length", 20} ,
			{"_item_name", "Mushroom2"} 
			};
	
	/// <summary>
	/// Must follow _data, because static initializers run top to bottom and an earlier line would
	/// pass null.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(Mushroom2), _data);
	public override Baseclass base_class { get{ return _base_class; } }
}
