/*
 * Defines the static record for a single ancient hero scroll: a Hashtable of stats, shop fields
 * and costs. It is wrapped once in a Baseclass, and every instance hands that Baseclass out
 * through base_class.
 */
using System.Collections;
using JsonFx.Json;

public class AncientHeroScrollBase : HeroScrollBase
{
	/// <summary>
	/// The create cost holds one roll, which pairs -49 gold with +1 AncientHeroScroll, the same
	/// name as _item_name. The _shop_icon value holds a {0} placeholder rather than a full path.
	/// </summary>
	private static Hashtable _data =	new Hashtable
	{
		{"_id",		10018},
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
		{"_sort_id",		10008},
		{"_type",		"hero_powerup"},
		{"_target",		"none"},
		{"_name",		"ancient_hero_scroll"},
		{"_shop_icon",		"{0}/images/icons/relic_power_of_ancients.png"},
		{"_description",		"ancient_hero_scroll_desc"},
		{"_skill",		30034},
		{"_shoppable",		true},
		{"_costs",		new RewardData(new Hashtable{{"create",			new RewardAction(new RewardRoll[] {new RewardRoll(0, new RewardItem[] {new RewardItem("gold", -49, 0, 0), new RewardItem("AncientHeroScroll", 1, 0, 0)})})}})},
		{"_item_name",		"AncientHeroScroll"}
	};

	/// <summary>
	/// Static initializers run in textual order, so _data is already built here; moving this field
	/// above _data would pass null.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(AncientHeroScroll), _data);

	public AncientHeroScrollBase()
	{
	}
	
	public override Baseclass base_class { get { return _base_class; } }
}
