using System.Collections;

public class HumanFactoryBuildsiteBase : BuildingBase
{
	/// <summary>
	/// Only a create action is listed, and it takes 250000 money. The entry shares the factory's
	/// prefab path, 4 by 4 footprint, 600 hitpoints and hg level 5 requirement. It differs in its
	/// _sort_id of 3 and its army shop department.
	/// </summary>
	private static Hashtable _data = new Hashtable{
		{"_id", 116},
		{"_name", "n_human_factory"},
		{"_description", "d_human_factory"},
		{"_editor_category", "buildings"},
		{"_super_class", "BuildingBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/human_factory"},
		{"_shop_department", "army"},
		{"_shop_icon", "{0}/images/icons/HumanFactory.png"},
		{"_shoppable", true},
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
		{"_sort_id", 3},
		{"_projectile_speed", 25f},
		{"_costs", new RewardData (new Hashtable{
			{"create", new RewardAction(new RewardRoll[]{
				new RewardRoll(0,
					new RewardItem("money", -250000, 0, 0)
				)
			})},
		})},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "factory"},
		{"_race", "human"},
		{"_width", 4},
		{"_height", 4},
		{"_level", 0},
		{"_preview_scale", 0.8f},
		{"_produce", "HumanFactory"},
		{"_require_hg_level", 5},
		{"_item_name", "HumanFactoryBuildsite"},
	};

	/// <summary>
	/// Kept after _data because static initializers run in textual order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(HumanFactoryBuildsite), _data);

	public override Baseclass base_class { get { return _base_class; } }
}
