/*
 * Static settings for the placeable human lab buildsite at _level 0, which names HumanLab as what
 * it produces. A single Hashtable is wrapped with typeof(HumanLabBuildsite) in a shared Baseclass
 * that base_class returns.
 */
using System.Collections;

public class HumanLabBuildsiteBase : BuildingBase
{
	/// <summary>
	/// Unlike the lab levels, this table is shoppable, sits in the army department with sort_id 4,
	/// and has no _stage_length or _units_produce keys. Its only cost is create with -50000 money.
	/// </summary>
	private static Hashtable _data = new Hashtable() {
		{"_id", 120},
		{"_name", "n_human_lab"},
		{"_description", "d_human_lab"},
		{"_editor_category", "buildings"},
		{"_super_class", "BuildingBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/lab/1"},
		{"_shop_department", "army"},
		{"_shop_icon", "{0}/images/icons/HumanLab.png"},
		{"_shoppable", true},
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
		{"_priority_tag", 4},
		{"_hitpoints", 250F},
		{"_scale", 1F},
		{"_sort_id", 4},
		{"_projectile_speed", 25F},
		{"_costs", new RewardData(new Hashtable(){
			{"create", new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", -50000, 0, 0)})})},
		})},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1F},
		{"_tag", "lab"},
		{"_race", "human"},
		{"_width", 4},
		{"_height", 4},
		{"_level", 0},
		{"_preview_scale", 0.8F},
		{"_produce", "HumanLab"},
		{"_require_hg_level", 3},
		{"_item_name", "HumanLabBuildsite"},
	};
	public static Baseclass _base_class = new Baseclass(typeof(HumanLabBuildsite), _data);

	public override Baseclass base_class {
		get {
			return _base_class;
		}
	}
}
