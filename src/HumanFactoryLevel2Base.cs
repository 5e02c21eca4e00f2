// this is a generated class, do not change it. change HumanFactoryLevel2 instead.
using System.Collections;
using UnityEngine;
 
/// <summary>
/// Supplies the fixed data for level 2 of the human factory: a static table of stats, costs and
/// production settings, wrapped once in a Baseclass descriptor that base_class hands to every
/// instance.
/// </summary>
public class HumanFactoryLevel2Base : HumanFactoryControllerBase {
	/// <summary>
	/// Empty; the HumanFactoryControllerBase constructor still runs implicitly, and all data here
	/// is static.
	/// </summary>
	public HumanFactoryLevel2Base()
	{
		
	}
 
	/// <summary>
	/// Boxed values keep their literal types, so _width 4 is an int and _hitpoints 700f a float,
	/// and each must be unboxed as its own type. Cancel returns 375000 money, half the -750000
	/// create amount.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",118},
		{"_name","n_human_factory"},
		{"_description","d_human_factory"},
		{"_editor_category","buildings"},
		{"_super_class","HumanFactoryControllerBase"},
		{"_is_road",false},
		{"_prefab_path","Prefubs/Buildings/Human/human_factory"},
		{"_shop_department","buildings"},
		{"_shop_icon","{0}/images/icons/HumanFactory.png"},
		{"_shoppable",false},
		{"_move",true},
		{"_fake",false},
		{"_object_height",10f},
		{"_armor",1f},
		{"_damage",0f},
		{"_range",0f},
		{"_speed",0f},
		{"_attack_rate",0f},
		{"_attack_aoe",0f},
		{"_agr_radius",0f},
		{"_rotation_speed",0f},
		{"_priority_tag",4},
		{"_hitpoints",700f},
		{"_scale",1f},
		{"_sort_id",10000},
		{"_projectile_speed",25f},
		{"_costs",new RewardData(new Hashtable(){
			{"create",new RewardAction( new RewardRoll[]{
					new RewardRoll(0,new RewardItem []{
						new RewardItem("money",-750000,0,0),
					}),
			})},
			{"cancel",new RewardAction( new RewardRoll[]{
					new RewardRoll(0,new RewardItem []{
						new RewardItem("money",375000,0,0),
					}),
			})},
			{"boost",new RewardAction( new RewardRoll[]{
					new RewardRoll(0,new RewardItem []{
						new RewardItem("gold",-20,0,0),
					}),
			})},
		})},
		{"_item_category","buildings"},
		{"_primary_damage_multiplier",1f},
		{"_tag","factory"},
		{"_race","human"},
		{"_width",4},
		{"_height",4},
		{"_produce","HumanFactoryLevel3"},
		{"_capacity",35},
		{"_units_produce",new string[] {"HumanDamastor","HumanTank"}},
		{"_stage_length",259200},
		{"_require_hg_level",6},
		{"_preview_scale",0.8f},
		{"_level",2},
		{"_item_name","HumanFactoryLevel2"},
	};
 
	/// <summary>
	/// Static fields initialize in textual order, so _data is already filled when this runs; the
	/// descriptor is keyed to typeof(HumanFactoryLevel2), the subclass, not this base type.
	/// </summary>
	public static	Baseclass _base_class = new Baseclass(typeof(HumanFactoryLevel2), _data);
 
	public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
 
}
