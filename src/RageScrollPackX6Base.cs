/*
 * Defines a six-scroll rage pack as a shoppable item flagged "_is_pack". It shares its skill 2020,
 * duration, icon and description with the single scroll. Its "create" action yields six RageScroll
 * items, not pack items, through one shared Baseclass.
 */
using System.Collections;

public class RageScrollPackX6Base : SkillScrollBase 
{ 
	/// <summary>
	/// Worked figures: six single scrolls at gold -37 each total -222, while this pack's "create"
	/// costs -185. "_sort_id" 10002 is lower than the single's 10006.
	/// </summary>
	static Hashtable _data = new Hashtable {			
			{"_id", 10019} ,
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
			{"_sort_id", 10002} ,
			{"_type", "attacking"} ,
			{"_target", "aoe"} ,
			{"_name", "rage_scroll_pack_x6"} ,
			{"_shop_icon", "{0}/images/icons/relic_rage.png"} ,
			{"_description", "rage_scroll_desc"} ,
			{"_skill", 2020} ,
			{"_duration", 15} ,
			{"_shoppable", true} ,
			{"_is_pack", true} ,
			{"_crosshair", "spell_cursor_1"} ,
			{"_costs", new RewardData(new Hashtable {{"create", new RewardAction(
        new RewardRoll(0, 
          new RewardItem("gold", -185, 0, 0), 
          new RewardItem("RageScroll", 6, 0, 0)
        )
      )} })}, 
			{"_item_name", "RageScrollPackX6"} 
			};
	
	/// <summary>
	/// _data must stay above so that it is already built when this static initializer runs.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(RageScrollPackX6), _data);
	public override Baseclass base_class { get{ return _base_class; } }
}
