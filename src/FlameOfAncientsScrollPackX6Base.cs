/*
 * Describes a six-scroll bundle of the flame of ancients scroll as a static table, wrapped once in
 * a Baseclass for FlameOfAncientsScrollPackX6 and returned by base_class.
 */
using System.Collections;
using UnityEngine;

public class FlameOfAncientsScrollPackX6Base : SkillScrollBase
{
	/// <summary>
	/// The "create" action grants six FlameOfAncientsScroll for gold -549, where six single
	/// purchases at 99 would come to 594; _is_pack is true, and _sort_id 9999 sits one below the
	/// single scroll's 10000.
	/// </summary>
	private static Hashtable _data = new Hashtable () {
		{"_id",10021},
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
		{"_sort_id",9999},
		{"_type","attacking"},
		{"_target","aoe"},
		{"_name","flame_of_ancients_scroll_pack_x6"},
		{"_shop_icon","{0}/images/icons/relic_fire_of_ancients.png"},
		{"_description","flame_of_ancients_scroll_desc"},
		{"_skill",2025},
		{"_shoppable",false},
		{"_is_pack",true},
		{"_crosshair","spell_cursor_1"},
		{"_costs", new RewardData(new Hashtable () {
			{"create",new RewardAction(new RewardRoll[] { new RewardRoll(0, new RewardItem[] { new RewardItem("gold", -549, 0, 0), new RewardItem("FlameOfAncientsScroll", 6, 0, 0)})})}})},
		{"_item_name","FlameOfAncientsScrollPackX6"},
	};

	/// <summary>
	/// This must come after _data, since static initializers run in the order they are written.
	/// </summary>
	public static Baseclass _base_class = new Baseclass (typeof (FlameOfAncientsScrollPackX6), _data);

	public override Baseclass base_class { get { return _base_class; } }
}
