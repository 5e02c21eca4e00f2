/*
 * Holds the same scroll record as the single ancient hero scroll, but flagged with _is_pack and
 * given its own id, sort order and name. It is wrapped once in a Baseclass shared by all
 * instances.
 */
using System.Collections;
using JsonFx.Json;

public class AncientHeroScrollPackX6Base : HeroScrollBase
{
	/// <summary>
	/// Create grants 6 AncientHeroScroll, not the pack item, for -245 gold. Six singles at 49 each
	/// come to 294, so the pack is 49 gold less.
	/// </summary>
	private static Hashtable _data =	new Hashtable
	{
		{"_id",		10026},
		{"_damage",		0.0f},
		{"_attack_rate",		0.0f},
		{"_hitpoints",		0.0f},
		{"_range",		0.0f},
		{"_speed",		0.0f},
		{"_armor",		0.0f},
		{"_editor_category",		"scrolls"},
		{"_item_category",		"inventory"},
		{"_super_class",		"HeroScrollBase"},
		{"_shop_department",		"scrolls"},
		{"_stack",		200},
		{"_tag",		"scroll"},
		{"_race",		"common"},
		{"_sort_id",		10004},
		{"_type",		"hero_powerup"},
		{"_target",		"none"},
		{"_name",		"ancient_hero_scroll_pack_x6"},
		{"_shop_icon",		"{0}/images/icons/relic_power_of_ancients.png"},
		{"_description",		"ancient_hero_scroll_desc"},
		{"_skill",		30034},
		{"_shoppable",		true},
		{"_is_pack",		true},
		{"_costs",		new RewardData(new Hashtable{{"create",			new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("gold", -245, 0, 0), new RewardItem("AncientHeroScroll", 6, 0, 0)})})}})},
		{"_item_name",		"AncientHeroScrollPackX6"}
	};

	/// <summary>
	/// _data must stay declared above this field, because static initializers run in textual order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(AncientHeroScrollPackX6), _data);

	public AncientHeroScrollPackX6Base()
	{
	}
	
	public override Baseclass base_class { get { return _base_class; } }
}
