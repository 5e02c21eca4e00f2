/*
 * Holds the fixed stat table for level 9 of the gallar wall and binds it to the GallarWallLevel9
 * type in one static Baseclass. Every instance hands back that same descriptor, so the data
 * belongs to the type rather than to each object.
 */
using System.Collections;

public class GallarWallLevel9Base : WallBase 
{
	/// <summary>
	/// Boxed values keep their literal types, so readers must unbox _armor as float but _width as
	/// int. The create roll holds -2400000 money, and _produce names GallarWallLevel10 as the next
	/// level.
	/// </summary>
	private static Hashtable _data = new Hashtable {{"_id",184},{"_name","n_gallar_wall"},{"_description","d_gallar_wall"},{"_editor_category","buildings"},{"_super_class","WallBase"},{"_is_road",false},{"_prefab_path","Prefubs/Buildings/Gallar/gallar_wall"},{"_shop_department","defence"},{"_shop_icon","GallarWall"},{"_shoppable",false},{"_move",true},{"_fake",false},{"_object_height",5.5f},{"_armor",1f},{"_damage",0f},{"_range",1f},{"_speed",0f},{"_attack_rate",0f},{"_attack_aoe",0f},{"_agr_radius",0f},{"_rotation_speed",0f},{"_priority_tag",2},{"_hitpoints",3400f},{"_scale",1f},{"_sort_id",10000},{"_projectile_speed",25f},{"_costs",new RewardData (new Hashtable{{"create",new RewardAction(new RewardRoll [] {new RewardRoll(0 ,new RewardItem("money", (-2400000), 0, 0))})}})},{"_item_category","buildings"},{"_primary_damage_multiplier",1f},{"_tag","wall"},{"_race","gallar"},{"_width",1},{"_height",1},{"_preview_prefab_path","Prefubs/Buildings/Human/wall_preview"},{"_preview_scale",1f},{"_produce","GallarWallLevel10"},{"_stage_length",0},{"_require_hg_level",10},{"_level",9},{"_item_name","GallarWallLevel9"}};
	/// <summary>
	/// Static initializers run in source order, so _data must stay above this line or the
	/// constructor gets null.
	/// </summary>
	public static Baseclass _base_class = new Baseclass(typeof (GallarWallLevel9), _data);
	public override Baseclass base_class {get{return _base_class; }}
	public GallarWallLevel9Base() 		:base() {}
}//end class
