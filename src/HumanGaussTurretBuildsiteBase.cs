// this is a generated class, do not change it. change HumanGaussTurretBuildsite instead.
using System.Collections;
using UnityEngine;
 
/// <summary>
/// Supplies the data for the human gauss turret build site, a BuildingBase entry with zero damage
/// and range whose _produce entry names HumanGaussTurret; the table is wrapped once in a shared
/// Baseclass descriptor.
/// </summary>
public class HumanGaussTurretBuildsiteBase : BuildingBase {
	public HumanGaussTurretBuildsiteBase()
	{
		
	}
 
	/// <summary>
	/// HumanGaussTurret's table lists no create action, so this -3000000 money is the one create
	/// amount before level 1; cancel returns 1500000, half of it. _level 0 sits below the turret's
	/// level 1, and the prefab path is the level 1 one.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",265},
		{"_name","n_human_gauss"},
		{"_description","d_human_gauss"},
		{"_editor_category","buildings"},
		{"_super_class","BuildingBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/Buildings/Human/human_gauss_l1"},
		{"_shop_department","defence"},
		{"_shop_icon","{0}/images/icons/HumanGaussTurret.png"},
		{"_shoppable",false},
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
		{"_hitpoints",200f},
		{"_scale",1f},
		{"_sort_id",10000},
		{"_projectile_speed",25f},
		{"_costs",new RewardData(new Hashtable(){
			{"create",new RewardAction( new RewardRoll[]{
					new RewardRoll(0,new RewardItem []{
						new RewardItem("money",-3000000,0,0),
					}),
			})},
			{"cancel",new RewardAction( new RewardRoll[]{
					new RewardRoll(0,new RewardItem []{
						new RewardItem("money",1500000,0,0),
					}),
			})},
		})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag","turret4"},
		{"_race","human"},
		{"_width",3},
		{"_height",3},
		{"_level",0},
		{"_preview_scale",1.5f},
		{"_produce","HumanGaussTurret"},
		{"_item_name","HumanGaussTurretBuildsite"},
	};
 
	/// <summary>
	/// Keyed to typeof(HumanGaussTurretBuildsite); it must follow _data because static initializers
	/// run in textual order.
	/// </summary>
	public static	Baseclass _base_class = new Baseclass(typeof(HumanGaussTurretBuildsite), _data);
 
	public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
 
}
