/*
 * Holds the static record for a non-shoppable aoe attacking scroll with a stack of 1, skill 2014
 * and a crosshair. It is wrapped once in a Baseclass that every instance returns through
 * base_class.
 */
using System.Collections;
using JsonFx.Json;

public class CourageScrollBase : SkillScrollBase
{
	/// <summary>
	/// _duration is 15; create pairs -49 gold with +1 CourageScroll in one roll, matching
	/// ConcentrationScroll's price.
	/// </summary>
	private static Hashtable _data =	new Hashtable
	{
		{"_id",		10002},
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
		{"_name",		"courage_scroll"},
		{"_shop_icon",		"{0}/images/icons/relic_courage.png"},
		{"_description",		"courage_scroll_desc"},
		{"_skill",		2014},
		{"_duration",		15},
		{"_shoppable",		false},
		{"_crosshair",		"spell_cursor_3"},
		{"_costs",		new RewardData(new Hashtable{{"create",			new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("gold", -49, 0, 0), new RewardItem("CourageScroll", 1, 0, 0)})})}})},
		{"_item_name",		"CourageScroll"}
	};

	/// <summary>
	/// Static initializers run in textual order, so _data is built before this line uses it.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(CourageScroll), _data);

	public CourageScrollBase()
	{
	}
	
	public override Baseclass base_class { get { return _base_class; } }
}
