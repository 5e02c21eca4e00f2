/*
 * Defines the purchasable build site for the human plasma turret as one static key-value table.
 * That table is paired with the HumanPlasmaTurretBuildsite type into one Baseclass shared by every
 * instance through base_class.
 */
using System.Collections;

public class HumanPlasmaTurretBuildsiteBase : BuildingBase
{
    /// <summary>
    /// Keys are strings, and the collection initializer calls Add, so a repeated key would throw
    /// while the type initializes. The only cost is create at -4000 money, with no cancel entry;
    /// _level is 0 and _produce names HumanPlasmaTurret.
    /// </summary>
    private static Hashtable _data = new Hashtable() {
		{"_id",85},
		{"_name","n_human_plasma"},
		{"_description","d_human_plasma"},
		{"_editor_category","buildings"},
		{"_super_class","BuildingBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/Buildings/Human/human_plasma_l1"},
		{"_shop_department","defence"},
		{"_shop_icon","{0}/images/icons/HumanPlasmaTurret.png"},
		{"_shoppable",true},
		{"_move",true},
		{"_fake",false},
		{"_object_height",5.5f},
		{"_armor",1f},
		{"_damage",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_attack_rate",0f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",4},
		{"_hitpoints",450f},
		{"_scale",0.9f},
		{"_sort_id",2},
		{"_projectile_speed",25f},
		{"_costs",new RewardData(new Hashtable {
				{"create",new RewardAction (new RewardRoll[]{
						new RewardRoll(0,new RewardItem[]{new RewardItem("money",-4000,0,0)})
					})}
			})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag","turret3"},
		{"_race","human"},
		{"_width",2},
		{"_height",2},
		{"_level",0},
		{"_preview_scale",2f},
		{"_produce","HumanPlasmaTurret"},
		{"_require_hg_level",2},
		{"_item_name","HumanPlasmaTurretBuildsite"},
		};
	/// <summary>
	/// Declared after _data because static initializers run in text order; placed above it,
	/// Baseclass would receive null.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(HumanPlasmaTurretBuildsite), _data);
	public override Baseclass base_class { get { return _base_class; } }
}
