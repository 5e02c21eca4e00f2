/*
 * Holds the level-2 human altar table and binds it to HumanAltarLevel2 through one static
 * Baseclass. Its _produce key links it forward to HumanAltarLevel3.
 */
using System.Collections;

public class HumanAltarLevel2Base : HumanAltarControllerBase 
{
	/// <summary>
	/// Create and cancel rolls mirror each other: -3000000 and +3000000 money. _hitpoints is 700,
	/// between level 1's 250 and level 3's 800. _require_hg_level is 7, and _stage_length is
	/// 604800, against 10 for level 1.
	/// </summary>
	private static Hashtable _data = new Hashtable {{"_id",263},{"_name","n_human_altar"},{"_description","d_human_altar"},{"_editor_category","buildings"},{"_super_class","HumanAltarControllerBase"},{"_is_road",false},{"_prefab_path","Prefubs/Buildings/Human/human_altar"},{"_shop_department","buildings"},{"_shop_icon","{0}/images/icons/HumanAltar.png"},{"_shoppable",false},{"_move",true},{"_fake",false},{"_object_height",14f},{"_armor",1f},{"_damage",0f},{"_range",0f},{"_speed",0f},{"_attack_rate",0f},{"_attack_aoe",0f},{"_agr_radius",0f},{"_rotation_speed",0f},{"_priority_tag",0},{"_hitpoints",700f},{"_scale",1f},{"_sort_id",10000},{"_projectile_speed",25f},{"_costs",new RewardData (new Hashtable{{"create",new RewardAction(new RewardRoll [] {new RewardRoll(0 ,new RewardItem("money", (-3000000), 0, 0))})},{"cancel",new RewardAction(new RewardRoll [] {new RewardRoll(0 ,new RewardItem("money", 3000000, 0, 0))})}})},{"_item_category","buildings"},{"_primary_damage_multiplier",1f},{"_tag","altar"},{"_race","human"},{"_width",3},{"_height",3},{"_preview_scale",1f},{"_produce","HumanAltarLevel3"},{"_heroes",new string [] {"HumanHero"}},{"_stage_length",604800},{"_level",2},{"_require_hg_level",7},{"_item_name","HumanAltarLevel2"}};
	public static Baseclass _base_class = new Baseclass(typeof (HumanAltarLevel2), _data);
	/// <summary>
	/// Returns the shared static instance, not a per-object copy.
	/// </summary>
	public override Baseclass base_class {get{return _base_class; }}
	public HumanAltarLevel2Base() 		:base() {}
}//end class
