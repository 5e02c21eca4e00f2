/*
 * Holds the static record for a non-shoppable attacking scroll with an aoe target and a stack of
 * 1. It names skill 2028 and a crosshair, and is wrapped once in a Baseclass shared by all
 * instances.
 */
using System.Collections;
using JsonFx.Json;

public class ConcentrationScrollBase : SkillScrollBase
{
	/// <summary>
	/// Unlike CourageScroll this record has no _duration entry. Its create cost still pairs -49
	/// gold with +1 ConcentrationScroll in a single roll.
	/// </summary>
	private static Hashtable _data =	new Hashtable
	{
		{"_id",		10024},
		{"_damage",		0.0f},
		{"_attack_rate",		0.0f},
		{"_hitpoints",		0.0f},
		{"_range",		0.0f},
		{"_speed",		0.0f},
		{"_armor",		0.0f},
		{"_editor_category",		"scrolls"},
		{"_item_category",		"inventory"},
		{"_super_class",		"SkillScrollBase"},
		{"_shop_department",		"scrolls"},
		{"_stack",		1},
		{"_tag",		"scroll"},
		{"_race",		"common"},
		{"_sort_id",		10000},
		{"_type",		"attacking"},
		{"_target",		"aoe"},
		{"_name",		"concentration_scroll"},
		{"_description",		"concentration_scroll_desc"},
		{"_shop_icon",		"{0}/images/icons/relic_concentration.png"},
		{"_skill",		2028},
		{"_shoppable",		false},
		{"_crosshair",		"spell_cursor_3"},
		{"_costs",		new RewardData(new Hashtable{{"create",			new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("gold", -49, 0, 0), new RewardItem("ConcentrationScroll", 1, 0, 0)})})}})},
		{"_item_name",		"ConcentrationScroll"}
	};

	/// <summary>
	/// _data must be declared above this field, because static initializers run in textual order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(ConcentrationScroll), _data);

	public ConcentrationScrollBase()
	{
	}
	
	public override Baseclass base_class { get { return _base_class; } }
}
