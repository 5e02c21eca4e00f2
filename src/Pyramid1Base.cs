/*
 * Holds the settings of the first pyramid level object and shares them through one Baseclass built
 * from the Pyramid1 type. It uses the same prefab path as Pyramid2, so the two are told apart only
 * by id, name, removal money (-3000 against -5000) and stage length (50 against 60).
 */
using System.Collections;

public class Pyramid1Base : NatureObjectBase 
{ 
	/// <summary>
	/// Unlike the mushrooms and ruins, "finish_remove" here uses a roll of 0 with its gold item
	/// banded 0 to 0.
	/// </summary>
	static Hashtable _data = new Hashtable {			
			{"_id", 254} ,
			{"_name", "Pyramid_1"} ,
			{"_description", "item_default_desc"} ,
			{"_editor_category", "buildings"} ,
			{"_super_class", "NatureObjectBase"} ,
			{"_is_road", false} ,
			{"_prefab_path", "Prefubs/LevelObjects/pyramid"} ,
			{"_shop_department", "buildings"} ,
			{"_shop_icon", "Props"} ,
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
			{"_scale", (float)1} ,
			{"_sort_id", 10000} ,
			{"_projectile_speed", (float)25} ,
			{"_costs", new RewardData(new Hashtable {{"remove", new RewardAction(
        new RewardRoll(0, 
          new RewardItem("money", -3000, 0, 0)
        )
      )} ,
			{"finish_remove", new RewardAction(
        new RewardRoll(0, 
          new RewardItem("gold", 1, 0, 0)
        )
      )} })}, 
			{"_item_category", "buildings"} ,
			{"_primary_damage_multiplier", (float)1} ,
			{"_tag", "prop"} ,
			{"_race", "human"} ,
			{"_width", 2} ,
			{"_height", 2} ,
			{"_stage_length", 50} ,
			{"_item_name", "Pyramid1"} 
			};
	
	/// <summary>
	/// Relies on _data being initialized first, which holds only while it stays above this line.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(Pyramid1), _data);
	public override Baseclass base_class { get{ return _base_class; } }
}
