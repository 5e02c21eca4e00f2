/*
 * Defines the level 5 human rocket launcher's data table. It binds the table to the
 * HumanRocketLauncherLevel5 type through a static Baseclass that base_class returns for every
 * instance.
 */
using UnityEngine;
using System.Collections;

public class HumanRocketLauncherLevel5Base : HumanRocketLauncherControllerBase {


	/// <summary>
	/// Damage is 64f and hitpoints are 885f. Creating costs 2000000 money and cancelling returns
	/// 1000000, half of it. _produce points at HumanRocketLauncherLevel6, and _stage_length is
	/// 259200. Literal types matter because the values are boxed: a float entry must be unboxed as
	/// float and an int entry as int.
	/// </summary>
	private static Hashtable
		_data = new Hashtable{
			{"_id" , 315 }
			,{"_name" , "n_human_rocket_launcher" }
			,{"_description" , "d_human_rocket_launcher" }
			,{"_editor_category" , "buildings" }
			,{"_super_class" , "HumanRocketLauncherControllerBase" }
			,{"_is_road" , false }
			,{"_prefab_path" , "Prefubs/Buildings/Human/human_rocket_launcher_l5" }
			,{"_shop_department" , "defence" }
			,{"_shop_icon" , "{0}/images/icons/HumanRocketLauncher.png" }
			,{"_shoppable" , false }
			,{"_move" , true }
			,{"_fake" , false }
			,{"_object_height" , 5.5f }
			,{"_armor" , 1f }
			,{"_damage" , 64f }
			,{"_range" , 55f }
			,{"_speed" , 0f }
			,{"_attack_rate" , 0.5f }
			,{"_attack_aoe" , 7f }
			,{"_agr_radius" , 0f }
			,{"_rotation_speed" , 0f }
			,{"_priority_tag" , 1 }
			,{"_hitpoints" , 885f }
			,{"_scale" , 0.87f }
			,{"_sort_id" , 10000 }
			,{"_projectile_speed" , 30f }
			,{"_costs" , new RewardData( 
				new Hashtable{
					{"create" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", -2000000, 0, 0) }
						)}
					)}
					,{"cancel" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", 1000000, 0, 0) }
						)}
					)}
				}
			)}
			,{"_item_category" , "buildings" }
			,{"_primary_damage_multiplier" , 1f }
			,{"_tag" , "turret5" }
			,{"_race" , "human" }
			,{"_width" , 2 }
			,{"_height" , 2 }
			,{"_preview_scale" , 1.5f }
			,{"_produce" , "HumanRocketLauncherLevel6" }
			,{"_level" , 5 }
			,{"_stage_length" , 259200 }
			,{"_target_hit_effect" , "Prefubs/Misc/tank_target_hit" }
			,{"_muzzle_path" , "Prefubs/Misc/rocket_launcher_exhaust" }
			,{"_require_hg_level" , 7 }
			,{"_safety_range" , 27f }
			,{"_priorities" , new int[]{ -1 } }
			,{"_item_name" , "HumanRocketLauncherLevel5" }
		};

	/// <summary>
	/// _data is declared above so that it is already built when passed here, since static
	/// initialisers run in text order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(HumanRocketLauncherLevel5), _data );
	
	/// <summary>
	/// Returns the static field, so every instance reports the same Baseclass.
	/// </summary>
	public override Baseclass base_class { get { return _base_class; } }

}
