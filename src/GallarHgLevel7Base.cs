/*
 * Holds the fixed settings of the level 7 Gallar headquarters as a string-keyed table, bound to
 * the GallarHgLevel7 type in a static Baseclass that base_class returns.
 */
using UnityEngine;
using System.Collections;

using JsonFx.Json;

public class GallarHgLevel7Base : GallarHqControlerBase
{


    /// <summary>
    /// The create charge is 1500000 and the cancel refund is 750000, again half the charge.
    /// _stage_length is 518400, three times the level 5 value. The limits raise camp and barraks by
    /// one each and turret3 to 3. _produce chains to GallarHgLevel8.
    /// </summary>
    private static Hashtable _data = new Hashtable{{"_id",138},
				{"_name","n_gallar_hq"},
				{"_description","d_gallar_hq"},
				{"_editor_category","buildings"},
				{"_super_class","GallarHqControlerBase"},
				{"_is_road",false},
				{"_prefab_path","Prefubs/Buildings/Gallar/hq_gallar"},
				{"_shop_department","resource"},
				{"_shop_icon","GallarBase"},
				{"_shoppable",false},
				{"_move",true},
				{"_fake",false},
				{"_object_height",12.0f},
				{"_armor",0.0f},
				{"_damage",0.0f},
				{"_range",1.0f},
				{"_speed",0.0f},
				{"_attack_rate",0.0f},
				{"_attack_aoe",0.0f},
				{"_agr_radius",0.0f},
				{"_rotation_speed",0.0f},
				{"_priority_tag",4},
				{"_hitpoints",3300.0f},
				{"_scale",1.0f},
				{"_sort_id",10000},
				{"_projectile_speed",25.0f},
				{"_costs",new RewardData(new Hashtable {				{"create",new RewardAction(new RewardRoll((short)0, new RewardItem("money",-1500000, 0, 0)))},
					{"cancel",new RewardAction(new RewardRoll((short)0, new RewardItem("money",750000, 0, 0)))}})},
				{"_item_category","buildings"},
				{"_primary_damage_multiplier",1.0f},
				{"_tag","hg"},
				{"_race","gallar"},
				{"_width",4},
				{"_height",4},
				{"_item_name","GallarHgLevel7"},
				{"_level",7},
				{"_produce","GallarHgLevel8"},
				{"_capacity",2000},
				{"_quest_tags",new string[] {"hq"}},
				{"_preview_scale",0.8f},
				{"_limitations",new Hashtable {				{"extractor",8},
										{"storage",4},
										{"stash",1},
										{"wall",140},
										{"turret1",4},
										{"turret2",2},
										{"turret3",3},
										{"clan_hall",1},
										{"camp",3},
										{"barraks",4},
										{"factory",1},
										{"lab",1}}},
				{"_stage_length",518400}};
    /// <summary>
    /// This initializer depends on _data being declared above it, because static fields initialize
    /// in the order they appear.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(GallarHgLevel7), _data);
    /// <summary>
    /// Every instance shares this one Baseclass.
    /// </summary>
    public override Baseclass base_class { get { return _base_class; } }


}
