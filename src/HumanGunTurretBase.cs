// this is a generated class, do not change it. change HumanGunTurret instead.
using System.Collections;
using UnityEngine;
 
/// <summary>
/// Supplies the fixed data for level 1 of the human gun turret, including hit, trail and muzzle
/// effect prefab paths, as a static table built once into a Baseclass descriptor shared through
/// base_class.
/// </summary>
public class HumanGunTurretBase : GunTurretBase {
	public HumanGunTurretBase()
	{
		
	}
 
	/// <summary>
	/// No create action appears; the -250 money create is in HumanGunTurretBuildsite's table, and
	/// the cancel of 125 here is half of it. _damage is a fractional 1.375f with _attack_rate 8f,
	/// and _scale 0.85f is below the 1f of the level 10 table.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",66},
		{"_name","n_human_gun"},
		{"_description","d_human_gun"},
		{"_editor_category","buildings"},
		{"_super_class","GunTurretBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/Buildings/Human/human_gun_l1"},
		{"_shop_department","defence"},
		{"_shop_icon","{0}/images/icons/HumanTurret.png"},
		{"_shoppable",false},
		{"_move",true},
		{"_fake",false},
		{"_object_height",5.5f},
		{"_armor",1f},
		{"_damage",1.375f},
		{"_range",45f},
		{"_speed",0f},
		{"_attack_rate",8f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",1},
		{"_hitpoints",450f},
		{"_scale",0.85f},
		{"_sort_id",10000},
		{"_projectile_speed",0f},
		{"_costs",new RewardData(new Hashtable(){
			{"cancel",new RewardAction( new RewardRoll[]{
					new RewardRoll(0,new RewardItem []{
						new RewardItem("money",125,0,0),
					}),
			})},
		})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag","turret1"},
		{"_race","human"},
		{"_width",2},
		{"_height",2},
		{"_preview_scale",2f},
		{"_produce","HumanGunTurretLevel2"},
		{"_level",1},
		{"_stage_length",60},
		{"_target_hit_effect","Prefubs/Misc/sniper_target_hit"},
		{"_trail_path","Prefubs/Projectiles/bullet_trail"},
		{"_muzzle_path","Prefubs/Misc/muzzleflash"},
		{"_require_hg_level",1},
		{"_priorities",new int[] {-1}},
		{"_item_name","HumanGunTurret"},
	};
 
	/// <summary>
	/// Placed after _data so ordered static initialization hands it a filled table.
	/// </summary>
	public static	Baseclass _base_class = new Baseclass(typeof(HumanGunTurret), _data);
 
	public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
 
}
