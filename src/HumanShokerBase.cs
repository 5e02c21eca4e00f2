/*
 * Supplies the data table for the human_shoker melee unit and binds it, with the HumanShoker type,
 * to one static Baseclass that base_class returns for every instance. Unlike the single-value
 * entries, _armor, _damage and _hitpoints are six-element float arrays. The costs table has a
 * matching create_n and cancel_n action for each index from 0 to 5, so the three arrays and the
 * twelve cost keys line up by index.
 */
using UnityEngine;
using System.Collections;

public class HumanShokerBase : MeleeUnitBase {


	/// <summary>
	/// Read each index across the arrays and the cost keys. At index 2 the unit has 25f damage and
	/// 120f hitpoints, and create_2 debits 200 money while cancel_2 credits the same 200 back, so
	/// every cancel here refunds its create in full. Armor stays 4f at all six indices. _skills is
	/// a nested Hashtable mapping each skill name to an int. Since entries are boxed, keep each
	/// literal's type, for example 1.04f rather than 1.04, which would box a double.
	/// </summary>
	private static Hashtable
		_data = new Hashtable{
			{"_id" , 1 }
			,{"_name" , "human_shoker" }
			,{"_description" , "item_default_desc" }
			,{"_editor_category" , "units" }
			,{"_super_class" , "MeleeUnitBase" }
			,{"_is_road" , false }
			,{"_prefab_path" , "Prefubs/Units/Human/shoker" }
			,{"_shop_department" , "units" }
			,{"_shop_icon" , "HumanWarrior" }
			,{"_shoppable" , true }
			,{"_move" , true }
			,{"_fake" , false }
			,{"_object_height" , 5f }
			,{"_armor" , new float[]{ 4f , 4f , 4f , 4f , 4f , 4f } }
			,{"_damage" , new float[]{ 14f , 19f , 25f , 32f , 41f , 47f } }
			,{"_range" , 5f }
			,{"_speed" , 10f }
			,{"_attack_rate" , 1f }
			,{"_attack_aoe" , 0f }
			,{"_agr_radius" , 35f }
			,{"_rotation_speed" , 7f }
			,{"_priority_tag" , 3 }
			,{"_hitpoints" , new float[]{ 72f , 86f , 120f , 150f , 200f , 245f } }
			,{"_scale" , 1f }
			,{"_sort_id" , 1 }
			,{"_projectile_speed" , 25f }
			,{"_costs" , new RewardData( 
				new Hashtable{
					{"create_0" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", -50, 0, 0) }
						)}
					)}
					,{"create_1" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", -100, 0, 0) }
						)}
					)}
					,{"create_2" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", -200, 0, 0) }
						)}
					)}
					,{"create_3" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", -300, 0, 0) }
						)}
					)}
					,{"create_4" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", -350, 0, 0) }
						)}
					)}
					,{"create_5" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", -500, 0, 0) }
						)}
					)}
					,{"cancel_0" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", 50, 0, 0) }
						)}
					)}
					,{"cancel_1" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", 100, 0, 0) }
						)}
					)}
					,{"cancel_2" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", 200, 0, 0) }
						)}
					)}
					,{"cancel_3" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", 300, 0, 0) }
						)}
					)}
					,{"cancel_4" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", 350, 0, 0) }
						)}
					)}
					,{"cancel_5" , new RewardAction( 
						new RewardRoll[]{ new RewardRoll(0, 
							new RewardItem[]{ new RewardItem("money", 500, 0, 0) }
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
			,{"_upgrade" , 10000 }
			,{"_can_to_be_defender" , true }
			,{"_preview_scale" , 4.5f }
			,{"_preview_prefab_path" , "Prefubs/Units/Human/melee" }
			,{"_damage_bonus" , 0f }
			,{"_damage_grow" , 1.04f }
			,{"_armor_grow" , 1.04f }
			,{"_hitpoints_grow" , 1.04f }
			,{"_shadow_size" , 3f }
			,{"_ai_attack_reaction" , true }
			,{"_support" , false }
			,{"_priorities" , new int[]{ -1 } }
			,{"_attack_icon" , "icon_fist" }
			,{"_stage_length" , 15 }
			,{"_skills" , new Hashtable{
				{"CompositeAlloys" , 3}
				,{"HolographicDisguise" , 4}
				,{"HazardousTranquilizers" , 5}
			}}
			,{"_tag" , "unit1" }
			,{"_item_name" , "HumanShoker" }
		};

	/// <summary>
	/// _data sits above this field because static initialisers run top to bottom; otherwise this
	/// call would receive null.
	/// </summary>
	public static Baseclass _base_class = new Baseclass( typeof(HumanShoker), _data );
	
	/// <summary>
	/// Every instance gets the same static value.
	/// </summary>
	public override Baseclass base_class { get { return _base_class; } }

}
