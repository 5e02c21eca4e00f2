/*
 * Sets the third clan hall level, paired with HumanClanHallLevel3 and pointing through _produce to
 * HumanClanHallLevel4. The table is read once into a static Baseclass shared by every instance.
 */
using System.Collections;

public class HumanClanHallLevel3Base:HumanClanhallControllerBase
{
/// <summary>
/// Hitpoints go to 2000, capacity to 20 and _require_hg_level to 5. Create charges 300000 money and
/// cancel returns 150000, keeping the half-refund pattern of the other levels. _restart_time is
/// 1200 in every level table.
/// </summary>
static Hashtable _data=new Hashtable{
{"_id",96},
{"_name","n_human_clan"},
{"_description","d_human_clan"},
{"_editor_category","buildings"},
{"_super_class","HumanClanhallControllerBase"},
{"_is_road",false},
{"_prefab_path","Prefubs/Buildings/Human/human_clan_hall"},
{"_shop_department","buildings"},
{"_shop_icon","{0}/images/icons/HumanClanHall.png"},
{"_shoppable",false},
{"_move",true},
{"_fake",false},
{"_object_height",14f},
{"_armor",1f},
{"_damage",0f},
{"_range",35f},
{"_speed",0f},
{"_attack_rate",0f},
{"_attack_aoe",0f},
{"_agr_radius",0f},
{"_rotation_speed",0f},
{"_priority_tag",0},
{"_hitpoints",2000f},
{"_scale",1f},
{"_sort_id",10000},
{"_projectile_speed",25f},
{"_costs",new RewardData(new Hashtable {
{"create",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",-300000,0,0)})})},
{"cancel",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",150000,0,0)})})},
})},
{"_item_category","buildings"},
{"_primary_damage_multiplier",1f},
{"_tag","clan_hall"},
{"_race","human"},
{"_width",3},
{"_height",3},
{"_preview_scale",0.9f},
{"_produce","HumanClanHallLevel4"},
{"_stage_length",86400},
{"_restart_time",1200},
{"_require_hg_level",5},
{"_capacity",20},
{"_level",3},
{"_item_name","HumanClanHallLevel3"},
};
public static Baseclass _base_class = new Baseclass(typeof(HumanClanHallLevel3),_data);
public override Baseclass base_class{get{return _base_class;}}
}
