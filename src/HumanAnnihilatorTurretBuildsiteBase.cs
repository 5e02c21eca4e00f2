/*
 * Holds the build-site table for the human annihilator turret, bound to
 * HumanAnnihilatorTurretBuildsite under BuildingBase.
 */
using System.Collections;

public class HumanAnnihilatorTurretBuildsiteBase : BuildingBase 
{
	/// <summary>
	/// All combat stats are zero here. _hitpoints is 890, against 1135 on HumanAnnihilatorTurret,
	/// and the create roll is -500000 money. _produce names HumanAnnihilatorTurret, and both tables
	/// require hg level 6.
	/// </summary>
	private static Hashtable _data = new Hashtable {{"_id",295},{"_name","n_human_annihilator_turret"},{"_description","d_human_annihilator_turret"},{"_editor_category","buildings"},{"_super_class","BuildingBase"},{"_is_road",false},{"_prefab_path","Prefubs/Buildings/Human/annihilator/1"},{"_shop_department","defence"},{"_shop_icon","{0}/images/icons/HumanAnnihilatorTurret.png"},{"_shoppable",true},{"_move",true},{"_fake",false},{"_object_height",5.5f},{"_armor",1f},{"_damage",0f},{"_range",0f},{"_speed",0f},{"_attack_rate",0f},{"_attack_aoe",0f},{"_agr_radius",0f},{"_rotation_speed",0f},{"_priority_tag",4},{"_hitpoints",890f},{"_scale",0.85f},{"_sort_id",11},{"_projectile_speed",25f},{"_costs",new RewardData (new Hashtable{{"create",new RewardAction(new RewardRoll [] {new RewardRoll(0 ,new RewardItem("money", (-500000), 0, 0))})}})},{"_item_category","buildings"},{"_primary_damage_multiplier",1f},{"_tag","turret7"},{"_race","human"},{"_width",2},{"_height",2},{"_level",0},{"_preview_scale",1.5f},{"_produce","HumanAnnihilatorTurret"},{"_require_hg_level",6},{"_item_name","HumanAnnihilatorTurretBuildsite"}};
	/// <summary>
	/// _data must precede this line, since static initialization follows source order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof (HumanAnnihilatorTurretBuildsite), _data);
	public override Baseclass base_class {get{return _base_class; }}
	public HumanAnnihilatorTurretBuildsiteBase() 		:base() {}
}//end class
