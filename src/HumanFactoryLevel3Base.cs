// this is a generated class, do not change it. change HumanFactoryLevel3 instead.
using System.Collections;
using UnityEngine;
 
/// <summary>
/// Supplies the fixed data for level 3 of the human factory as a static table wrapped once in a
/// Baseclass descriptor, which base_class returns to every instance.
/// </summary>
public class HumanFactoryLevel3Base : HumanFactoryControllerBase {
	public HumanFactoryLevel3Base()
	{
		
	}
 
	/// <summary>
	/// Unlike the level 2 table there is no _produce entry, and _units_produce adds a third type,
	/// HumanGunner. Cancel returns 1125000 money, half the -2250000 create amount, and boost stays
	/// at -20 gold. A Hashtable indexer returns null for an absent key such as _produce.
	/// </summary>
	private static Hashtable _data = new Hashtable(){
		{"_id",119},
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
		{"_hitpoints",800f},
		{"_scale",1f},
		{"_sort_id",10000},
		{"_projectile_speed",25f},
		{"_costs",new RewardData(new Hashtable(){
			{"create",new RewardAction( new RewardRoll[]{
					new RewardRoll(0,new RewardItem []{
						new RewardItem("money",-2250000,0,0),
					}),
			})},
			{"cancel",new RewardAction( new RewardRoll[]{
					new RewardRoll(0,new RewardItem []{
						new RewardItem("money",1125000,0,0),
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
		{"_capacity",52},
		{"_units_produce",new string[] {"HumanDamastor","HumanTank","HumanGunner"}},
		{"_stage_length",432000},
		{"_require_hg_level",7},
		{"_preview_scale",0.8f},
		{"_level",3},
		{"_item_name","HumanFactoryLevel3"},
	};
 
	/// <summary>
	/// Must stay below _data: static initializers run top to bottom, and an earlier position would
	/// pass null. The descriptor names typeof(HumanFactoryLevel3), not this base type.
	/// </summary>
	public static	Baseclass _base_class = new Baseclass(typeof(HumanFactoryLevel3), _data);
 
	public override Baseclass base_class
	{
		get
		{
			return _base_class;
		}
	}
 
}
