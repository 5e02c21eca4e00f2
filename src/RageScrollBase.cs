/*
 * Defines the single rage scroll as a static table shared through one Baseclass built from the
 * RageScroll type. Its "create" cost roll pairs gold -37 with one RageScroll, and the entries
 * "_skill" 2020, "_duration" 15 and target "aoe" describe the spell it casts.
 */
using System.Collections;

public class RageScrollBase : SkillScrollBase 
{ 
	/// <summary>
	/// "_shop_icon" keeps a {0} format item, so the path is incomplete until a prefix is
	/// substituted. "_is_pack" is absent, and a Hashtable indexer returns null for a missing key
	/// rather than false.
	/// </summary>
	static Hashtable _data = new Hashtable {			
			{"_id", 10010} ,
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
			{"_sort_id", 10006} ,
			{"_type", "attacking"} ,
			{"_target", "aoe"} ,
			{"_name", "rage_scroll"} ,
			{"_shop_icon", "{0}/images/icons/relic_rage.png"} ,
			{"_description", "rage_scroll_desc"} ,
			{"_skill", 2020} ,
			{"_duration", 15} ,
			{"_shoppable", true} ,
			{"_crosshair", "spell_cursor_1"} ,
			{"_costs", new RewardData(new Hashtable {{"create", new RewardAction(
        new RewardRoll(0, 
          new RewardItem("gold", -37, 0, 0), 
          new RewardItem("RageScroll", 1, 0, 0)
        )
      )} })}, 
			{"_item_name", "RageScroll"} 
			};
	
	public static Baseclass _base_class = new Baseclass(typeof(RageScroll), _data);
	public override Baseclass base_class { get{ return _base_class; } }
}
