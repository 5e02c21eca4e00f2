/*
 * Defines the shoppable level-0 buildsite that starts the human rocket launcher chain, as a static
 * table wrapped in a Baseclass that base_class returns.
 */
using System.Collections;

public class HumanRocketLauncherBuildsiteBase : BuildingBase
{
	/// <summary>
	/// Create deducts 30000 money and cancel returns 15000, half of it. _produce names
	/// HumanRocketLauncher. Damage, range and attack rate are zero, and hitpoints are 400, the same
	/// as level 1. Unlike the proton generator buildsite, this table has no _require_hg_level key,
	/// and its _sort_id is 3 rather than 6.
	/// </summary>
	new private static Hashtable _data = new Hashtable
	{
		{"_id", 290},
		{"_name", "n_human_rocket_launcher"},
		{"_description", "d_human_rocket_launcher"},
		{"_editor_category", "buildings"},
		{"_super_class", "BuildingBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/human_rocket_launcher_l1"},
		{"_shop_department", "defence"},
		{"_shop_icon", "{0}/images/icons/HumanRocketLauncher.png"},
		{"_shoppable", true},
		{"_move", true},
		{"_fake", false},
		{"_object_height", 5.5f},
		{"_armor", 1f},
		{"_damage", 0f},
		{"_range", 0f},
		{"_speed", 0f},
		{"_attack_rate", 0f},
		{"_attack_aoe", 0f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 4},
		{"_hitpoints", 400f},
		{"_scale", 0.85f},
		{"_sort_id", 3},
		{"_projectile_speed", 25f},
		{"_costs", new RewardData(new Hashtable{
			{"create", new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -30000, 0, 0)})})},
			{"cancel", new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 15000, 0, 0)})})}
		})},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "turret5"},
		{"_race", "human"},
		{"_width", 2},
		{"_height", 2},
		{"_level", 0},
		{"_preview_scale", 1.5f},
		{"_produce", "HumanRocketLauncher"},
		{"_item_name", "HumanRocketLauncherBuildsite"},
	};

	/// <summary>
	/// Must follow _data, because static initializers run in text order.
	/// </summary>
	public static new Baseclass _base_class = new Baseclass(typeof(HumanRocketLauncherBuildsite), _data);
	public override Baseclass base_class {
		get {
			return _base_class;
		}
	}
}
