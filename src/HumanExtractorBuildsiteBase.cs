/*
 * Describes the human extractor build site: a static settings Hashtable bound to
 * HumanExtractorBuildsite by a static Baseclass that base_class returns.
 */
using System.Collections;
using NativeAlert;
using Res;
public class HumanExtractorBuildsiteBase : BuildingBase {

	/// <summary>
	/// Among the extractor tables here, only this one is shoppable; it sits in the resource
	/// department at level 0 with _sort_id 1. Its sole cost is create, carrying -300 money, and
	/// _produce names HumanExtractor.
	/// </summary>
	private static Hashtable _data = new Hashtable {
		{"_id",  27},
		{"_name",  "n_human_extractor"},
		{"_description",  "d_human_extractor"},
		{"_editor_category",  "buildings"},
		{"_super_class",  "BuildingBase"},
		{"_is_road",  false},
		{"_prefab_path",  "Prefubs/Buildings/Human/extractor/1"},
		{"_shop_department",  "resource"},
		{"_shop_icon",  "{0}/images/icons/HumanExtractor.png"},
		{"_shoppable",  true},
		{"_move",  true},
		{"_fake",  false},
		{"_object_height",  9f},
		{"_armor",  1.0f},
		{"_damage",  0f},
		{"_range",  0f},
		{"_speed",  0f},
		{"_attack_rate",  0.0f},
		{"_attack_aoe",  0f},
		{"_agr_radius",  0f},
		{"_rotation_speed",  0f},
		{"_priority_tag",  4},
		{"_hitpoints",  1000.0f},
		{"_scale",  1f},
		{"_sort_id",  1},
		{"_projectile_speed",  25f},
		{"_costs",  new RewardData(new Hashtable {
			{"create",  new RewardAction(new RewardRoll[] {
				new RewardRoll(0,new RewardItem[] {
					new RewardItem("money",-300,0,0)}),})},})
		},
		{"_item_category",  "buildings"},
		{"_primary_damage_multiplier",  1.0f},
		{"_tag",  "extractor"},
		{"_race",  "human"},
		{"_width",  2},
		{"_height",  2},
		{"_level",  0},
		{"_preview_scale",  1f},
		{"_produce",  "HumanExtractor"},
		{"_require_hg_level",  1},
		{"_item_name",  "HumanExtractorBuildsite"},};
	/// <summary>
	/// Relies on _data being initialized earlier in text order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(HumanExtractorBuildsite), _data);
	/// <summary>
	/// Returns the shared static object.
	/// </summary>
	public override Baseclass base_class { get { return _base_class; } }

}
