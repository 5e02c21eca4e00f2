/*
 * Holds the fog scroll's settings in a static table, wrapped once in a Baseclass for FogScroll
 * that every instance returns through base_class.
 */
using System.Collections;
using UnityEngine;

public class FogScrollBase : SkillScrollBase
{
	/// <summary>
	/// Unlike the other scrolls here, _target is "none" and _shop_icon is the bare name
	/// "UpgradeScroll" rather than a "{0}/..." path; the "create" action charges gold -50 for one
	/// FogScroll.
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id",10004},
		{"_damage",0f},
		{"_attack_rate",0f},
		{"_hitpoints",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_armor",0f},
		{"_editor_category","scrolls"},
		{"_item_category","inventory"},
		{"_super_class","SkillScrollBase"},
		{"_shop_department","scrolls"},
		{"_stack",1},
		{"_tag","scroll"},
		{"_race","common"},
		{"_sort_id",10000},
		{"_type","attacking"},
		{"_target","none"},
		{"_name","fog_scroll"},
		{"_shop_icon","UpgradeScroll"},
		{"_description","fog_scroll_desc"},
		{"_skill",2015},
		{"_shoppable",false},
		{"_crosshair","spell_cursor_2"},
		{"_costs", new RewardData(new Hashtable () {
			{"create",new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("gold", -50, 0, 0), new RewardItem("FogScroll", 1, 0, 0)})})}})},
		{"_item_name","FogScroll"},
	};

	/// <summary>
	/// This relies on _data being declared above it, because static initializers run in declaration
	/// order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass (typeof (FogScroll), _data);

	public override Baseclass base_class { get { return _base_class; } }
}
