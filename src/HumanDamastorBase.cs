/*
 * Declares the static stats, costs and skills for the HumanDamastor ranged unit, stored in a
 * key-value table that a single static Baseclass wraps and base_class returns. Per-level values
 * come as six-entry arrays for armor, damage and hitpoints, and they line up with six create_N and
 * six cancel_N cost keys numbered 0 to 5. Edits should keep the array lengths and key suffixes in
 * step.
 */
using System.Collections;

public class HumanDamastorBase:RangeUnitBase
{
/// <summary>
/// Each cancel_N returns exactly what create_N charges: create_3 takes 4500 money and cancel_3
/// gives 4500 back, unlike the clan halls' half refund. Damage climbs from 10 to 40 and hitpoints
/// from 80 to 220 across the entries, while armor stays at 2. _skills is a nested Hashtable mapping
/// names to the ints 3, 4 and 5. _size is a boxed int while _physics_size is a boxed float, so each
/// read must unbox to its own type.
/// </summary>
static Hashtable _data=new Hashtable{
{"_id",5},
{"_name","human_damastor"},
{"_description","item_default_desc"},
{"_editor_category","units"},
{"_super_class","RangeUnitBase"},
{"_is_road",false},
{"_prefab_path","Prefubs/Units/Human/damastor"},
{"_shop_department","units"},
{"_shop_icon","HumanDamastor"},
{"_shoppable",true},
{"_move",true},
{"_fake",false},
{"_object_height",8.5f},
{"_armor", new float[]{2f,2f,2f,2f,2f,2f}},
{"_damage", new float[]{10f,14f,18f,25f,34f,40f}},
{"_range",20f},
{"_speed",8f},
{"_attack_rate",5f},
{"_attack_aoe",2f},
{"_agr_radius",35f},
{"_rotation_speed",7f},
{"_priority_tag",3},
{"_hitpoints", new float[]{80f,100f,120f,155f,200f,220f}},
{"_scale",1f},
{"_sort_id",8},
{"_projectile_speed",75f},
{"_costs",new RewardData(new Hashtable {
{"create_0",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",-2000,0,0)})})},
{"create_1",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",-3000,0,0)})})},
{"create_2",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",-3750,0,0)})})},
{"create_3",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",-4500,0,0)})})},
{"create_4",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",-5500,0,0)})})},
{"create_5",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",-6500,0,0)})})},
{"cancel_0",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",2000,0,0)})})},
{"cancel_1",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",3000,0,0)})})},
{"cancel_2",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",3750,0,0)})})},
{"cancel_3",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",4500,0,0)})})},
{"cancel_4",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",5500,0,0)})})},
{"cancel_5",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",6500,0,0)})})},
})},
{"_item_category","units"},
{"_race","human"},
{"_primary_damage_multiplier",1f},
{"_physics_size",2f},
{"_selection_size",6f},
{"_size",4},
{"_upgrade",10004},
{"_can_to_be_defender",true},
{"_preview_scale",2f},
{"_damage_bonus",0f},
{"_damage_grow",1.04f},
{"_armor_grow",1.04f},
{"_hitpoints_grow",1.04f},
{"_shadow_size",7f},
{"_ai_attack_reaction",true},
{"_support",false},
{"_priorities", new int[]{-1}},
{"_attack_icon","icon_damage"},
{"_stage_length",60},
{"_skills",new Hashtable {
{"ArmoredBody",3},
{"Railgun",4},
{"BlockingRockets",5},
}},
{"_tag","unit6"},
{"_item_name","HumanDamastor"},
};
/// <summary>
/// This stays below _data so the table exists when the static initializer runs.
/// </summary>
public static Baseclass _base_class = new Baseclass(typeof(HumanDamastor),_data);
public override Baseclass base_class{get{return _base_class;}}
}
