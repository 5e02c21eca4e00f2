/*
 * Holds the fixed settings of the level 2 human plasma turret in one static table, with _shoppable
 * set to false. The table is paired with the HumanPlasmaTurretLevel2 type into a Baseclass shared
 * by all instances via base_class.
 */
using System.Collections;

public class HumanPlasmaTurretLevel2Base : HumanPlasmaControllerBase
{
    /// <summary>
    /// Cancel returns half the create amount with the sign flipped: -30000 on create, 15000 on
    /// cancel. _require_hg_level is one above _level (2 gives 3), and _produce names level 3.
    /// </summary>
    private static Hashtable _data = new Hashtable() {
		{"_id",87},
		{"_name","n_human_plasma"},
		{"_description","d_human_plasma"},
		{"_editor_category","buildings"},
		{"_super_class","HumanPlasmaControllerBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/Buildings/Human/human_plasma_l2"},
		{"_shop_department","buildings"},
		{"_shop_icon","{0}/images/icons/HumanPlasmaTurret.png"},
		{"_shoppable",false},
		{"_move",true},
		{"_fake",false},
		{"_object_height",5.5f},
		{"_armor",1f},
		{"_damage",19f},
		{"_range",50f},
		{"_speed",0f},
		{"_attack_rate",1f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",1},
		{"_hitpoints",500f},
		{"_scale",0.92f},
		{"_sort_id",10000},
		{"_projectile_speed",60f},
		{"_costs",new RewardData(new Hashtable {
				{"create",new RewardAction (new RewardRoll[]{
						new RewardRoll(0,new RewardItem[]{new RewardItem("money",-30000,0,0)})
					})},
				{"cancel",new RewardAction (new RewardRoll[]{
						new RewardRoll(0,new RewardItem[]{new RewardItem("money",15000,0,0)})
					})}
			})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag","turret3"},
		{"_race","human"},
		{"_width",2},
		{"_height",2},
		{"_preview_scale",2f},
		{"_require_hg_level",3},
		{"_produce","HumanPlasmaTurretLevel3"},
		{"_stage_length",7200},
		{"_priorities",new int[]{-1}},
		{"_level",2},
		{"_item_name","HumanPlasmaTurretLevel2"},
		};
	/// <summary>
	/// Must follow _data, since static initializers run in text order; otherwise a null table would
	/// be passed.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof(HumanPlasmaTurretLevel2), _data);
	public override Baseclass base_class { get { return _base_class; } }
}
