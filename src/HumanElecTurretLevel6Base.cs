/*
 * Sets up the level-6 human electric turret: a static settings Hashtable, a static Baseclass
 * binding it to HumanElecTurretLevel6, and a base_class override that returns that shared object.
 */
using System.Collections;
using Res;
public class HumanElecTurretLevel6Base : ElecTurretBase {

	/// <summary>
	/// Each turret level here raises _scale by 0.02, from 0.89 at level 3 to 0.95 at this level.
	/// Create carries -7000000 money and cancel +3500000. Stage length is 604800, hitpoints are
	/// 1275, and _produce leads to level 7.
	/// </summary>
	private static Hashtable _data = new Hashtable {
		{"_id",  288},
		{"_name",  "n_human_elec_turret"},
		{"_description",  "d_human_elec_turret"},
		{"_editor_category",  "buildings"},
		{"_super_class",  "ElecTurretBase"},
		{"_is_road",  false},
		{"_prefab_path",  "Prefubs/Buildings/Human/elic/6"},
		{"_shop_department",  "defence"},
		{"_shop_icon",  "{0}/images/icons/HumanElecTurret.png"},
		{"_shoppable",  false},
		{"_move",  true},
		{"_fake",  false},
		{"_object_height",  5.5f},
		{"_armor",  1.0f},
		{"_damage",  64f},
		{"_range",  50f},
		{"_speed",  0f},
		{"_attack_rate",  1.0f},
		{"_attack_aoe",  0f},
		{"_agr_radius",  0f},
		{"_rotation_speed",  0f},
		{"_priority_tag",  1},
		{"_hitpoints",  1275.0f},
		{"_scale",  0.95f},
		{"_sort_id",  10000},
		{"_projectile_speed",  0f},
		{"_costs",  new RewardData(new Hashtable {
			{"create",  new RewardAction(new RewardRoll[] {
				new RewardRoll(0,new RewardItem[] {
					new RewardItem("money",-7000000,0,0)}),})},
			{"cancel",  new RewardAction(new RewardRoll[] {
				new RewardRoll(0,new RewardItem[] {
					new RewardItem("money",3500000,0,0)}),})},})
		},
		{"_item_category",  "buildings"},
		{"_primary_damage_multiplier",  1.0f},
		{"_tag",  "turret6"},
		{"_race",  "human"},
		{"_width",  2},
		{"_height",  2},
		{"_preview_scale",  2f},
		{"_produce",  "HumanElecTurretLevel7"},
		{"_level",  6},
		{"_stage_length",  604800},
		{"_target_hit_effect",  "Prefubs/Misc/sniper_target_hit"},
		{"_muzzle_path",  "Prefubs/Projectiles/skat_turret_lightning"},
		{"_require_hg_level",  9},
		{"_priorities",  new int[] {-1}},
		{"_item_name",  "HumanElecTurretLevel6"},};
	/// <summary>
	/// _data is declared first, so it is non-null when read here. A duplicate key in it would
	/// surface as a failure while this type initializes.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(HumanElecTurretLevel6), _data);
	/// <summary>
	/// Returns the one static instance.
	/// </summary>
	public override Baseclass base_class { get { return _base_class; } }

}
