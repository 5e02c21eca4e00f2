// this is a generated class, do not change it. change HumanGaussTurretLevel3 instead.
using System.Collections;
using UnityEngine;
 
/// <summary>
/// Supplies the fixed data for level 3 of the human gauss turret, wrapped once in a shared
/// Baseclass descriptor; the table holds no _produce key.
/// </summary>
public class HumanGaussTurretLevel3Base : HumanGaussControllerBase {
	public HumanGaussTurretLevel3Base()
	{
		
	}
 
	/// <summary>
	/// Damage steps 500f, 700f, 900f across levels 1 to 3 and hitpoints 800f, 900f, 1000f, while
	/// the charge action grows from -5000 to -7000 to -10000 money. Create is -9000000 and cancel
	/// 4500000, half. _require_hg_level rises to 2 here after 1 at both lower levels.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",268},
		{"_name","n_human_gauss"},
		{"_description","d_human_gauss"},
		{"_editor_category","buildings"},
		{"_super_class","HumanGaussControllerBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/Buildings/Human/human_gauss_l3"},
		{"_shop_department","defence"},
		{"_shop_icon","{0}/images/icons/HumanGaussTurret.png"},
		{"_shoppable",false},
		{"_move",true},
		{"_fake",false},
		{"_object_height",5.5f},
		{"_armor",1f},
		{"_damage",900f},
		{"_range",44f},
		{"_speed",0f},
		{"_attack_rate",0.5f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",1},
		{"_hitpoints",1000f},
		{"_scale",1f},
		{"_sort_id",10000},
		{"_projectile_speed",0f},
		{"_costs",new RewardData(new Hashtable(){
			{"create",new RewardAction( new RewardRoll[]{
					new RewardRoll(0,new RewardItem []{
						new RewardItem("money",-9000000,0,0),
					}),
			})},
			{"cancel",new RewardAction( new RewardRoll[]{
					new RewardRoll(0,new RewardItem []{
						new RewardItem("money",4500000,0,0),
					}),
			})},
			{"charge",new RewardAction( new RewardRoll[]{
					new RewardRoll(0,new RewardItem []{
						new RewardItem("money",-10000,0,0),
					}),
			})},
		})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag","turret4"},
		{"_race","human"},
		{"_width",3},
		{"_height",3},
		{"_preview_scale",1.5f},
		{"_chargable",true},
		{"_level",3},
		{"_stage_length",777600},
		{"_require_hg_level",2},
		{"_capacity",10},
		{"_priorities",new int[] {-1}},
		{"_item_name","HumanGaussTurretLevel3"},
	};
 
	/// <summary>
	/// Must follow _data, since static fields initialize top to bottom; keyed to
	/// typeof(HumanGaussTurretLevel3).
	/// </summary>
	public static	Baseclass _base_class = new Baseclass(typeof(HumanGaussTurretLevel3), _data);
 
	public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
 
}
