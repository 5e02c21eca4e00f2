/*
 * Sets up the festive spruce decoration as a static table shared through one Baseclass built from
 * the NySpruce type. Unlike the other nature objects it removes for money 0. It also carries a
 * "_chance" entry of 5 and the tag "ny_spruce" instead of "prop". Its "finish_remove" action holds
 * ten reward items rather than one.
 */
using System.Collections;

public class NySpruceBase : NatureObjectBase 
{ 
	/// <summary>
	/// Under the roll of 1000, the items' last two arguments tile 0 through 1000 end to end: 0–500
	/// and 501–750 for gold, then 751–900 split across four single scrolls, then 901–1000 across
	/// four triple scrolls. Moving one bound without its neighbour would leave a gap or an overlap.
	/// </summary>
	static Hashtable _data = new Hashtable {			
			{"_id", 330} ,
			{"_name", "ny_spruce"} ,
			{"_description", "item_default_desc"} ,
			{"_editor_category", "buildings"} ,
			{"_super_class", "NatureObjectBase"} ,
			{"_is_road", false} ,
			{"_prefab_path", "Prefubs/Buildings/Decor/ny_spruce"} ,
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
          new RewardItem("money", 0, 0, 0)
        )
      )} ,
			{"finish_remove", new RewardAction(
        new RewardRoll(1000, 
          new RewardItem("gold", 5, 0, 500), 
          new RewardItem("gold", 10, 501, 750), 
          new RewardItem("RayOfAncientsScroll", 1, 751, 787), 
          new RewardItem("RageScroll", 1, 788, 825), 
          new RewardItem("HealingScroll", 1, 826, 862), 
          new RewardItem("AncientHeroScroll", 1, 863, 900), 
          new RewardItem("RayOfAncientsScroll", 3, 901, 925), 
          new RewardItem("RageScroll", 3, 926, 950), 
          new RewardItem("HealingScroll", 3, 951, 975), 
          new RewardItem("AncientHeroScroll", 3, 976, 1000)
        )
      )} })}, 
			{"_item_category", "buildings"} ,
			{"_primary_damage_multiplier", (float)1} ,
			{"_tag", "ny_spruce"} ,
			{"_race", "human"} ,
			{"_width", 2} ,
			{"_height", 2} ,
			{"_stage_length", 10} ,
			{"_chance", 5} ,
			{"_item_name", "NySpruce"} 
			};
	
	/// <summary>
	/// _data has to be declared above, as static initializers run in text order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(NySpruce), _data);
	public override Baseclass base_class { get{ return _base_class; } }
}
