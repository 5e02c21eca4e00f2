/*
 * Supplies the data table for the human_sniper ranged unit and binds it, with the HumanSniper
 * type, to one static Baseclass that base_class returns for every instance. _armor, _damage and
 * _hitpoints each hold six floats, one per index from 0 to 5. The costs table has a create_n and a
 * cancel_n action for each of those six indices, so the arrays and the cost keys correspond by
 * position.
 */
using UnityEngine;
using System.Collections;

public class HumanSniperBase : RangeUnitBase {


	/// <summary>
	/// Tracing index 5: damage is 30f and hitpoints are 115f, create_5 debits 1200 money and
	/// cancel_5 credits 1200, so each cancel returns its create amount in full. Armor is 1f at
	/// every index. _range is 18f, _projectile_speed is 200f, and _target_hit_effect gives a prefab
	/// path. _skills maps three skill names to ints. Keep literal types as written, since boxed
	/// floats and ints must be unboxed to their own type.
	/// </summary>
	private static Hashtable
		_data = new Hashtable{
			{"_id" , 2 }
			,{"_name" , "human_sniper" }
			,{"_description" , "item_default_desc" }
			,{"_editor_category" , "units" }
			,{"_super_class" , "RangeUnitBase" }
			,{"_is_road" , false }
			,{"_prefab_path" , "Prefubs/Units/Human/sniper_new" }
			,{"_shop_department" , "units" }
			,{"_shop_icon" , "HumanSniper" }
			,{"_shoppable" , true }
			,{"_move" , true }
			,{"_fake" , false }
			,{"_object_height" , 6f }
			,{"_armor" , new float[]{ 1f , 1f , 1f , 1f , 1f , 1f } }
			,{"_damage" , new float[]{ 10f , 13f , 16f , 22f , 27f , 30f } }
			,{"_range" , 18f }
			,{"_speed" , 12f }
			,{"_attack_rate" , 1f }
			,{"_attack_aoe" , 0f }
			,{"_agr_radius" , 35f }
			,{"_rotation_speed" , 7f }
			,{"_priority_tag" , 3 }
			,{"_hitpoints" , new float[]{ 38f , 42f , 60f , 80f , 100f , 115f } }
			,{"_scale" , 1f }
			,{"_sort_id" , 2 }
			,{"_projectile_speed" , 200f }
			,{"_costs" , new RewardData( 
				new Hashtable{
					{"create_0" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", -200, 0, 0) }
						)}
					)}
					,{"create_1" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", -300, 0, 0) }
						)}
					)}
					,{"create_2" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", -500, 0, 0) }
						)}
					)}
					,{"create_3" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", -750, 0, 0) }
						)}
					)}
					,{"create_4" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", -900, 0, 0) }
						)}
					)}
					,{"create_5" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", -1200, 0, 0) }
						)}
					)}
					,{"cancel_0" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", 200, 0, 0) }
						)}
					)}
					,{"cancel_1" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", 300, 0, 0) }
						)}
					)}
					,{"cancel_2" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", 500, 0, 0) }
						)}
					)}
					,{"cancel_3" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", 750, 0, 0) }
						)}
					)}
					,{"cancel_4" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", 900, 0, 0) }
						)}
					)}
					,{"cancel_5" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", 1200, 0, 0) }
						)}
					)}
				}
			)}
			,{"_item_category" , "units" }
			,{"_race" , "human" }
			,{"_primary_damage_multiplier" , 1f }
			,{"_physics_size" , 2f }
			,{"_selection_size" , 2.5f }
			,{"_size" , 2 }
			,{"_upgrade" , 10001 }
			,{"_can_to_be_defender" , true }
			,{"_preview_scale" , 3.5f }
			,{"_preview_prefab_path" , "Prefubs/Units/Human/sniper_preview" }
			,{"_damage_bonus" , 0f }
			,{"_damage_grow" , 1.04f }
			,{"_armor_grow" , 1.04f }
			,{"_hitpoints_grow" , 1.04f }
			,{"_shadow_size" , 3f }
			,{"_ai_attack_reaction" , true }
			,{"_support" , false }
			,{"_priorities" , new int[]{ -1 } }
			,{"_attack_icon" , "icon_bullet" }
			,{"_stage_length" , 25 }
			,{"_skills" , new Hashtable{
				{"AdvancedAim" , 3}
				,{"GroupAttackSystem" , 4}
				,{"Shotgun" , 5}
			}}
			,{"_tag" , "unit2" }
			,{"_target_hit_effect" , "Prefubs/Misc/sniper_target_hit" }
			,{"_item_name" , "HumanSniper" }
		};

	/// <summary>
	/// Static initialisers run in text order, so _data above is already built when it is passed
	/// here.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(HumanSniper), _data );
	
	/// <summary>
	/// Returns the static field, so all instances share one Baseclass.
	/// </summary>
	public override Baseclass base_class { get { return _base_class; } }

}
