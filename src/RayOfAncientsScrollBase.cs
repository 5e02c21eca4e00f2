/*
 * Defines the single ray of ancients scroll, a "single"-target attacking spell using skill 2013.
 * Its table goes to one shared Baseclass built from the RayOfAncientsScroll type. Its "create"
 * roll pairs gold -24 with one scroll.
 */
using System.Collections;

public class RayOfAncientsScrollBase : SkillScrollBase 
{ 
	/// <summary>
	/// Unlike the rage scroll, this table has no "_duration" key, so a lookup of it returns null.
	/// The {0} in "_shop_icon" is a format item still to be filled in.
	/// </summary>
	static Hashtable _data = new Hashtable {			
			{"_id", 10003} ,
			{"_damage", (float)0} ,
			{"_attack_rate", (float)0} ,
			{"_hitpoints", (float)0} ,
			{"_range", (float)0} ,
			{"_speed", (float)0} ,
			{"_armor", (float)0} ,
			{"_editor_category", "scrolls"} ,
			{"_item_category", "inventory"} ,
			{"_super_class", "SkillScrollBase"} ,
			{"_shop_department", "scrolls"} ,
			{"_stack", 1} ,
			{"_tag", "scroll"} ,
			{"_race", "common"} ,
			{"_sort_id", 10005} ,
			{"_type", "attacking"} ,
			{"_target", "single"} ,
			{"_name", "ray_of_ancients_scroll"} ,
			{"_shop_icon", "{0}/images/icons/relic_ray_of_ancients.png"} ,
			{"_description", "ray_of_ancients_scroll_desc"} ,
			{"_skill", 2013} ,
			{"_shoppable", true} ,
			{"_crosshair", "spell_cursor_1"} ,
			{"_costs", new RewardData(new Hashtable {{"create", new RewardAction(
        new RewardRoll(0, 
          new RewardItem("gold", -24, 0, 0), 
          new RewardItem("RayOfAncientsScroll", 1, 0, 0)
        )
      )} })}, 
			{"_item_name", "RayOfAncientsScroll"} 
			};
	
	/// <summary>
	/// Depends on _data being declared first, since static initializers run in text order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(RayOfAncientsScroll), _data);
	public override Baseclass base_class { get{ return _base_class; } }
}
