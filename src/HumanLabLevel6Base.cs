/*
 * Static settings for level 6 of the human lab, the last level whose _produce names a successor,
 * HumanLabLevel7. The data table is fixed once for the type and exposed through a shared Baseclass
 * built with typeof(HumanLabLevel6).
 */
using System.Collections;

public class HumanLabLevel6Base : HumanLabControllerBase
{
	/// <summary>
	/// Create is -5000000 money and cancel 2500000, still half. _stage_length doubles from 172800
	/// to 345600, hitpoints rise by 20 to 330, and _require_hg_level is 8.
	/// </summary>
	private static Hashtable _data = new Hashtable() {
		{"_id", 126},
		{"_name", "n_human_lab"},
		{"_description", "d_human_lab"},
		{"_editor_category", "buildings"},
		{"_super_class", "HumanLabControllerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/lab/6"},
		{"_shop_department", "buildings"},
		{"_shop_icon", "{0}/images/icons/HumanLab.png"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", false},
		{"_object_height", 17.5F},
		{"_armor", 1F},
		{"_damage", 0F},
		{"_range", 0F},
		{"_speed", 0F},
		{"_attack_rate", 0F},
		{"_attack_aoe", 0F},
		{"_agr_radius", 0F},
		{"_rotation_speed", 0F},
		{"_priority_tag", 0},
		{"_hitpoints", 330F},
		{"_scale", 1F},
		{"_sort_id", 10000},
		{"_projectile_speed", 25F},
		{"_costs", new RewardData(new Hashtable(){
			{"create", new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -5000000, 0, 0)})})},
			{"cancel", new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 2500000, 0, 0)})})},
		})},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1F},
		{"_tag", "lab"},
		{"_race", "human"},
		{"_width", 4},
		{"_height", 4},
		{"_preview_scale", 0.8F},
		{"_produce", "HumanLabLevel7"},
		{"_stage_length", 345600},
		{"_require_hg_level", 8},
		{"_level", 6},
		{"_units_produce", new string[]{"HumanShoker", "HumanSniper", "HumanThief", "HumanBomber", "HumanChemist", "HumanHealer", "HumanAssassin", "HumanDamastor", "HumanTank", "HumanGunner"}},
		{"_item_name", "HumanLabLevel6"},
	};
	/// <summary>
	/// Moving this field above _data would, under C# declaration-order initialization, hand null to
	/// the Baseclass constructor.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(HumanLabLevel6), _data);

	public override Baseclass base_class {
		get {
			return _base_class;
		}
	}
}
