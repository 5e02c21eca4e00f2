using System.Collections;

public class HumanFactoryBase : HumanFactoryControllerBase
{
	/// <summary>
	/// Cancel returns 125000 money, half of the 250000 create cost on the buildsite entry whose
	/// _produce names this factory. Boost costs 20 gold. _units_produce lists one unit name, and
	/// _produce points to HumanFactoryLevel2.
	/// </summary>
	private static Hashtable _data = new Hashtable{
		{"_id", 117},
		{"_name", "n_human_factory"},
		{"_description", "d_human_factory"},
		{"_editor_category", "buildings"},
		{"_super_class", "HumanFactoryControllerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/human_factory"},
		{"_shop_department", "buildings"},
		{"_shop_icon", "{0}/images/icons/HumanFactory.png"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", false},
		{"_object_height", 10f},
		{"_armor", 1f},
		{"_damage", 0f},
		{"_range", 0f},
		{"_speed", 0f},
		{"_attack_rate", 0f},
		{"_attack_aoe", 0f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 4},
		{"_hitpoints", 600f},
		{"_scale", 1f},
		{"_sort_id", 10000},
		{"_projectile_speed", 25f},
		{"_costs", new RewardData (new Hashtable{
			{"cancel", new RewardAction(new RewardRoll[]{
				new RewardRoll(0,
					new RewardItem("money", 125000, 0, 0)
				)
			})},
			{"boost", new RewardAction(new RewardRoll[]{
				new RewardRoll(0,
					new RewardItem("gold", -20, 0, 0)
				)
			})},
		})},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "factory"},
		{"_race", "human"},
		{"_width", 4},
		{"_height", 4},
		{"_produce", "HumanFactoryLevel2"},
		{"_capacity", 25},
		{"_units_produce", new string[] { "HumanDamastor", }},
		{"_stage_length", 86400},
		{"_require_hg_level", 5},
		{"_preview_scale", 0.8f},
		{"_level", 1},
		{"_item_name", "HumanFactory"},
	};

	/// <summary>
	/// Must follow _data because static initializers run in textual order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(HumanFactory), _data);

	/// <summary>
	/// Returns the same static object for every instance.
	/// </summary>
	public override Baseclass base_class { get { return _base_class; } }
}
