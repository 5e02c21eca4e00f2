/*
 * Static settings for level 1 of the human plasma turret, which has nonzero combat values, unlike
 * the labs: damage 15, range 50, attack rate 1 and projectile speed 60. The table is wrapped with
 * typeof(HumanPlasmaTurret) in one Baseclass that base_class returns.
 */
using System.Collections;

public class HumanPlasmaTurretBase : HumanPlasmaControllerBase
{
	/// <summary>
	/// _width and _height are 2, against 4 for the lab. _produce names HumanPlasmaTurretLevel2 with
	/// a _stage_length of 300, and a one-element _priorities array holds -1.
	/// </summary>
	private static Hashtable _data = new Hashtable() {
		{"_id", 86},
		{"_name", "n_human_plasma"},
		{"_description", "d_human_plasma"},
		{"_editor_category", "buildings"},
		{"_super_class", "HumanPlasmaControllerBase"},
		{"_is_road", false},
		{"_prefab_path", "Prefubs/Buildings/Human/human_plasma_l1"},
		{"_shop_department", "buildings"},
		{"_shop_icon", "{0}/images/icons/HumanPlasmaTurret.png"},
		{"_shoppable", false},
		{"_move", true},
		{"_fake", false},
		{"_object_height", 5.5F},
		{"_armor", 1F},
		{"_damage", 15F},
		{"_range", 50F},
		{"_speed", 0F},
		{"_attack_rate", 1F},
		{"_attack_aoe", 0F},
		{"_agr_radius", 0F},
		{"_rotation_speed", 0F},
		{"_priority_tag", 1},
		{"_hitpoints", 450F},
		{"_scale", 0.9F},
		{"_sort_id", 10000},
		{"_projectile_speed", 60F},
		{"_costs", new RewardData(new Hashtable(){
			{"cancel", new RewardAction(new RewardRoll[]{new RewardRoll(0, new RewardItem[]{new RewardItem("money", 2000, 0, 0)})})},
		})},
		{"_item_category", "buildings"},
		{"_primary_damage_multiplier", 1F},
		{"_tag", "turret3"},
		{"_race", "human"},
		{"_width", 2},
		{"_height", 2},
		{"_preview_scale", 2F},
		{"_require_hg_level", 2},
		{"_produce", "HumanPlasmaTurretLevel2"},
		{"_stage_length", 300},
		{"_priorities", new int[]{-1}},
		{"_item_name", "HumanPlasmaTurret"},
	};
	public static Baseclass _base_class = new Baseclass(typeof(HumanPlasmaTurret), _data);

	public override Baseclass base_class {
		get {
			return _base_class;
		}
	}
}
