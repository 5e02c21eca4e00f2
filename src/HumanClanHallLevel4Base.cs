/*
 * Holds the fourth clan hall level for HumanClanHallLevel4, whose _produce names
 * HumanClanHallLevel5, the last link of the chain. The data reaches callers only through the
 * shared Baseclass.
 */
using System.Collections;

public class HumanClanHallLevel4Base:HumanClanhallControllerBase
{
/// <summary>
/// _stage_length doubles from level 3, going from 86400 to 172800. Create cost grows from 300000 to
/// 2000000 and the refund stays at half, 1000000. Hitpoints are 2600, capacity is 25 and
/// _require_hg_level is 7.
/// </summary>
static Hashtable _data=new Hashtable{
{"_id",97},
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
{"_hitpoints",2600f},
{"_scale",1f},
{"_sort_id",10000},
{"_projectile_speed",25f},
{"_costs",new RewardData(new Hashtable {
{"create",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",-2000000,0,0)})})},
{"cancel",new RewardAction(new RewardRoll[]{
new RewardRoll(
0,new RewardItem[]{
new RewardItem("money",1000000,0,0)})})},
})},
{"_item_category","buildings"},
{"_primary_damage_multiplier",1f},
{"_tag","clan_hall"},
{"_race","human"},
{"_width",3},
{"_height",3},
{"_preview_scale",0.9f},
{"_produce","HumanClanHallLevel5"},
{"_stage_length",172800},
{"_restart_time",1200},
{"_require_hg_level",7},
{"_capacity",25},
{"_level",4},
{"_item_name","HumanClanHallLevel4"},
};
public static Baseclass _base_class = new Baseclass(typeof(HumanClanHallLevel4),_data);
public override Baseclass base_class{get{return _base_class;}}
}
