/*
 * Declares the static configuration for the HumanClanAttackObject type. The configuration is a
 * Hashtable of string keys to boxed values, passed once to a Baseclass constructor and exposed
 * through the overridden base_class property. Every instance returns that same shared Baseclass.
 */
using System.Collections;

public class HumanClanAttackObjectBase:UnitBase
{
/// <summary>
/// Armor, damage and hitpoints are one-element float arrays here (0, 0 and 1), not the plain floats
/// used in the clan hall tables. A reader must unbox each key to the exact type stored for this
/// class, or the cast throws InvalidCastException.
/// </summary>
static Hashtable _data=new Hashtable{
{"_id",258},
{"_name","human_clan_attack_object"},
{"_description","item_default_desc"},
{"_editor_category","units"},
{"_super_class","UnitBase"},
{"_is_road",false},
{"_prefab_path","Prefubs/Misc/deploy_target"},
{"_shop_department","units"},
{"_shop_icon","HumanAttackClan"},
{"_shoppable",false},
{"_move",true},
{"_fake",false},
{"_object_height",5f},
{"_armor", new float[]{0f}},
{"_damage", new float[]{0f}},
{"_range",0f},
{"_speed",0f},
{"_attack_rate",0f},
{"_attack_aoe",0f},
{"_agr_radius",0f},
{"_rotation_speed",0f},
{"_priority_tag",3},
{"_hitpoints", new float[]{1f}},
{"_scale",0.2f},
{"_sort_id",10000},
{"_projectile_speed",0f},
{"_costs",new RewardData(new Hashtable {
{"create",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",-1,0,0),
new RewardItem("exp",10,0,0)})})},
{"sell",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",1,0,0)})})},
})},
{"_item_category","units"},
{"_race","human"},
{"_primary_damage_multiplier",1f},
{"_physics_size",2f},
{"_selection_size",0f},
{"_size",2},
{"_can_to_be_defender",true},
{"_preview_scale",1f},
{"_damage_bonus",0f},
{"_damage_grow",1.04f},
{"_armor_grow",1.04f},
{"_hitpoints_grow",1.04f},
{"_shadow_size",3f},
{"_ai_attack_reaction",false},
{"_support",false},
{"_priorities", new int[]{-1}},
{"_tag","clan_deploy"},
{"_stage_length",0},
{"_item_name","HumanClanAttackObject"},
};
/// <summary>
/// Static field initializers run in textual order, so _data has to stay above this line. If it were
/// moved below, this constructor would receive null.
/// </summary>
public static Baseclass _base_class = new Baseclass(typeof(HumanClanAttackObject),_data);
public override Baseclass base_class{get{return _base_class;}}
}
