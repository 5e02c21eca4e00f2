/*
 * Holds the fixed stats and costs of level 1 of the human proton generator in a static table, and
 * hands them with the HumanProtonGenerator type to one shared Baseclass.
 */
using System.Collections;

/// <summary>
/// Compared with level 1, damage rises from 14.5 to 19, hitpoints from 1080 to 1200 and scale from
/// 0.85 to 0.93, while range 45 and attack rate 2 stay the same.
/// </summary>
public class HumanProtonGeneratorBase : ProtonGeneratorBase
{
	/// <summary>
	/// The cancel refund of 1000000 is half the 2000000 that the buildsite's create entry charges.
	/// _produce links to the Level2 entry by plain name, so renaming that type leaves this string
	/// pointing at the old name. A repeated key would make Hashtable.Add throw while the type
	/// initializes.
	/// </summary>
	new private static Hashtable _data = new Hashtable
	{
		{"_id", 302},
		{"_name", "n_human_proton_generator"},
		{"_description", "d_human_proton_generator"},
		{"_editor_category", "buildings"},
		{"_super_class", "ProtonGeneratorBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/human_proton_generator_l1"},
		{"_shop_department", "defence"},
		{"_shop_icon", "{0}/images/icons/HumanProtonGenerator.png"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", false},
		{"_object_height", 5.5f},
		{"_armor", 1f},
		{"_damage", 14.5f},
		{"_range", 45f},
		{"_speed", 0f},
		{"_attack_rate", 2f},
		{"_attack_aoe", 0f},
		{"_agr_radius", 0f},
		{"_rotation_speed", 0f},
		{"_priority_tag", 1},
		{"_hitpoints", 1080f},
		{"_scale", 0.85f},
		{"_sort_id", 10000},
		{"_projectile_speed", 40f},
		{"_costs", new RewardData(new Hashtable{
			{"cancel", new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 1000000, 0, 0)})})}
		})},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1f},
		{"_tag", "turret8"},
		{"_race", "human"},
		{"_width", 2},
		{"_height", 2},
		{"_preview_scale", 1.5f},
		{"_produce", "HumanProtonGeneratorLevel2"},
		{"_level", 1},
		{"_stage_length", 259200},
		{"_require_hg_level", 7},
		{"_priorities", new int[]{-1}},
		{"_item_name", "HumanProtonGenerator"},
	};

	/// <summary>
	/// Static initializers run in text order, so this must stay below _data or the Baseclass would
	/// be built with null.
	/// </summary>
	public static new Baseclass _base_class = new Baseclass(typeof(HumanProtonGenerator), _data);
	/// <summary>
	/// Returns the shared static instance, so every buildsite reads the same table rather than its
	/// own copy.
	/// </summary>
	public override Baseclass base_class {
		get {
			return _base_class;
		}
	}
}
