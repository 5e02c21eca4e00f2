// this is a generated class, do not change it. change HumanGunTurretLevel10 instead.
using System.Collections;
using UnityEngine;
 
/// <summary>
/// Supplies the fixed data for level 10 of the human gun turret as a static table turned once into
/// a Baseclass descriptor that base_class returns to every instance; the table holds no _produce
/// entry.
/// </summary>
public class HumanGunTurretLevel10Base : GunTurretBase {
	public HumanGunTurretLevel10Base()
	{
		
	}
 
	/// <summary>
	/// Compared with level 1, damage goes from 1.375f to 14.3f and hitpoints from 450f to 1650f,
	/// with range 45f and attack rate 8f unchanged, and scale is 1f rather than 0.85f. Create is
	/// -9000000 money and cancel 4500000, half of it, and _require_hg_level is 10.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",75},
		{"_name","n_human_gun"},
		{"_description","d_human_gun"},
		{"_editor_category","buildings"},
		{"_super_class","GunTurretBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/Buildings/Human/human_gun_l10"},
		{"_shop_department","defence"},
		{"_shop_icon","{0}/images/icons/HumanTurret.png"},
		{"_shoppable",false},
		{"_move",true},
		{"_fake",false},
		{"_object_height",5.5f},
		{"_armor",1f},
		{"_damage",14.3f},
		{"_range",45f},
		{"_speed",0f},
		{"_attack_rate",8f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",1},
		{"_hitpoints",1650f},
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
		})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag","turret1"},
		{"_race","human"},
		{"_width",2},
		{"_height",2},
		{"_preview_scale",2f},
		{"_level",10},
		{"_stage_length",777600},
		{"_target_hit_effect","Prefubs/Misc/sniper_target_hit"},
		{"_trail_path","Prefubs/Projectiles/bullet_trail"},
		{"_muzzle_path","Prefubs/Misc/muzzleflash"},
		{"_require_hg_level",10},
		{"_priorities",new int[] {-1}},
		{"_item_name","HumanGunTurretLevel10"},
	};
 
	/// <summary>
	/// Static initializers run top to bottom, so this stays below _data to receive the filled
	/// table.
	/// </summary>
	public static	Baseclass _base_class = new Baseclass(typeof(HumanGunTurretLevel10), _data);
 
	public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
 
}
