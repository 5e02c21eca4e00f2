using System.Collections;

public class HumanExtractorLevel6Base : HumanExtractorControllerBase
{
	/// <summary>
	/// Create costs 20000 money and cancel returns 10000. Boost costs 5 gold, one more than at
	/// level 5. _output_per_hour rises from 2500 to 3500, and _produce names HumanExtractorLevel7.
	/// </summary>
	private static Hashtable _data = new Hashtable{
		{"_id", 33},
		{"_name", "n_human_extractor"},
		{"_description", "d_human_extractor"},
		{"_editor_category", "buildings"},
		{"_super_class", "HumanExtractorControllerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/extractor/6"},
		{"_shop_department", "buildings"},
		{"_shop_icon", "{0}/images/icons/HumanExtractor.png"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", false},
		{"_object_height", 9f},
		{"_armor", 1f},
		{"_damage", 0f},
		{"_range", 0f},
		{"_speed", 0f},
		{"_attack_rate", 0f},
		{"_attack_aoe", 0f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 5},
		{"_hitpoints", 1550f},
		{"_scale", 1f},
		{"_sort_id", 10000},
		{"_projectile_speed", 25f},
		{"_costs", new RewardData (new Hashtable{
			{"create", new RewardAction(new RewardRoll[]{
				new RewardRoll(0,
					new RewardItem("money", -20000, 0, 0)
				)
			})},
			{"pick", new RewardAction(new RewardRoll[]{
				new RewardRoll(0,
					new RewardItem("money", 1, 0, 0)
				)
			})},
			{"cancel", new RewardAction(new RewardRoll[]{
				new RewardRoll(0,
					new RewardItem("money", 10000, 0, 0)
				)
			})},
			{"boost", new RewardAction(new RewardRoll[]{
				new RewardRoll(0,
					new RewardItem("gold", -5, 0, 0)
				)
			})},
		})},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "extractor"},
		{"_race", "human"},
		{"_width", 2},
		{"_height", 2},
		{"_preview_scale", 1f},
		{"_produce", "HumanExtractorLevel7"},
		{"_level", 6},
		{"_capacity", 50000},
		{"_output_per_hour", 3500},
		{"_stage_length", 32400},
		{"_require_hg_level", 3},
		{"_item_name", "HumanExtractorLevel6"},
	};

	/// <summary>
	/// Declared after _data since static initializers run in textual order; above it, the
	/// constructor would get null.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(HumanExtractorLevel6), _data);

	/// <summary>
	/// Returns the same static object for every instance.
	/// </summary>
	public override Baseclass base_class { get { return _base_class; } }
}
