/*
 * Holds the level-1 human annihilator turret table and binds it to HumanAnnihilatorTurret in one
 * static Baseclass, under AnnihilatorTurretBase.
 */
using System.Collections;

public class HumanAnnihilatorTurretBase : AnnihilatorTurretBase 
{
	/// <summary>
	/// _damage 2.625, _range 35 and _attack_rate 8 are floats, while _priorities is an int array
	/// holding -1. _projectile_speed is 0 here against 25 on the build site. Only a cancel roll of
	/// +250000 money is listed, and _produce names HumanAnnihilatorTurretLevel2.
	/// </summary>
	private static Hashtable _data = new Hashtable {{"_id",296},{"_name","n_human_annihilator_turret"},{"_description","d_human_annihilator_turret"},{"_editor_category","buildings"},{"_super_class","AnnihilatorTurretBase"},{"_is_road",false},{"_prefab_path","Prefubs/Buildings/Human/annihilator/1"},{"_shop_department","defence"},{"_shop_icon","{0}/images/icons/HumanAnnihilatorTurret.png"},{"_shoppable",false},{"_move",true},{"_fake",false},{"_object_height",5.5f},{"_armor",1f},{"_damage",2.625f},{"_range",35f},{"_speed",0f},{"_attack_rate",8f},{"_attack_aoe",0f},{"_agr_radius",0f},{"_rotation_speed",0f},{"_priority_tag",1},{"_hitpoints",1135f},{"_scale",0.85f},{"_sort_id",10000},{"_projectile_speed",0f},{"_costs",new RewardData (new Hashtable{{"cancel",new RewardAction(new RewardRoll [] {new RewardRoll(0 ,new RewardItem("money", 250000, 0, 0))})}})},{"_item_category","buildings"},{"_primary_damage_multiplier",1f},{"_tag","turret7"},{"_race","human"},{"_width",2},{"_height",2},{"_preview_scale",1.5f},{"_produce","HumanAnnihilatorTurretLevel2"},{"_level",1},{"_stage_length",129600},{"_require_hg_level",6},{"_priorities",new int [] {-1}},{"_item_name","HumanAnnihilatorTurret"}};
	/// <summary>
	/// Keep _data above this field, because static initializers execute in textual order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof (HumanAnnihilatorTurret), _data);
	public override Baseclass base_class {get{return _base_class; }}
	public HumanAnnihilatorTurretBase() 		:base() {}
}//end class
