/*
 * Defines the six-scroll healing pack's static table and binds it to the HealingScrollPackX6 type
 * through one shared Baseclass.
 */
using System.Collections;

public class HealingScrollPackX6Base : SkillScrollBase 
{
	/// <summary>
	/// Differs from HealingScroll in _id, _sort_id and _name, in the extra _is_pack flag, and in a
	/// create roll of -145 gold with HealingScroll count 6. Skill, duration and icon are unchanged.
	/// </summary>
	private static Hashtable _data = new Hashtable {{"_id",10022},{"_damage",0f},{"_attack_rate",0f},{"_hitpoints",0f},{"_range",0f},{"_speed",0f},{"_armor",0f},{"_editor_category","scrolls"},{"_item_category","inventory"},{"_super_class","SkillScrollBase"},{"_shop_department","scrolls"},{"_stack",1},{"_tag","scroll"},{"_race","common"},{"_sort_id",10003},{"_type","attacking"},{"_target","aoe"},{"_name","healing_scroll_pack_x6"},{"_shop_icon","{0}/images/icons/relic_healing.png"},{"_description","healing_scroll_desc"},{"_skill",2021},{"_duration",15},{"_shoppable",true},{"_is_pack",true},{"_crosshair","spell_cursor_3"},{"_costs",new RewardData (new Hashtable{{"create",new RewardAction(new RewardRoll [] {new RewardRoll(0 ,new RewardItem("gold", (-145), 0, 0),new RewardItem("HealingScroll", 6, 0, 0))})}})},{"_item_name","HealingScrollPackX6"}};
	public static Baseclass _base_class = new Baseclass(typeof (HealingScrollPackX6), _data);
	/// <summary>
	/// Returns the static instance, so every pack object shares one descriptor.
	/// </summary>
	public override Baseclass base_class {get{return _base_class; }}
	public HealingScrollPackX6Base() 		:base() {}
}//end class
