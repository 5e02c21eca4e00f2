/*
 * Holds the human altar build-site table, bound to HumanAltarBuildsite under BuildingBase at
 * _level 0.
 */
using System.Collections;

public class HumanAltarBuildsiteBase : BuildingBase 
{
	/// <summary>
	/// _produce names HumanAltar, the level-1 altar table. Unlike the altar levels, this table sets
	/// _shoppable true, the army shop department, _priority_tag 4 and _sort_id 6. Its only cost is
	/// a create roll of -400 money.
	/// </summary>
	private static Hashtable _data = new Hashtable {{"_id",261},{"_name","n_human_altar"},{"_description","d_human_altar"},{"_editor_category","buildings"},{"_super_class","BuildingBase"},{"_is_road",false},{"_prefab_path","Prefubs/Buildings/Human/human_altar"},{"_shop_department","army"},{"_shop_icon","{0}/images/icons/HumanAltar.png"},{"_shoppable",true},{"_move",true},{"_fake",false},{"_object_height",14f},{"_armor",1f},{"_damage",0f},{"_range",0f},{"_speed",0f},{"_attack_rate",0f},{"_attack_aoe",0f},{"_agr_radius",0f},{"_rotation_speed",0f},{"_priority_tag",4},{"_hitpoints",250f},{"_scale",1f},{"_sort_id",6},{"_projectile_speed",25f},{"_costs",new RewardData (new Hashtable{{"create",new RewardAction(new RewardRoll [] {new RewardRoll(0 ,new RewardItem("money", (-400), 0, 0))})}})},{"_item_category","buildings"},{"_primary_damage_multiplier",1f},{"_tag","altar"},{"_race","human"},{"_width",3},{"_height",3},{"_level",0},{"_preview_scale",1f},{"_produce","HumanAltar"},{"_require_hg_level",1},{"_item_name","HumanAltarBuildsite"}};
	/// <summary>
	/// _data must remain declared above this line, since static fields initialize in source order.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof (HumanAltarBuildsite), _data);
	public override Baseclass base_class {get{return _base_class; }}
	public HumanAltarBuildsiteBase() 		:base() {}
}//end class
