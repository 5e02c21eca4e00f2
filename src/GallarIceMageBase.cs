/*
 * Holds the fixed settings of a Gallar ranged unit in a string-keyed table, bound to the
 * GallarIceMage type in one static Baseclass that base_class returns. Some stats are single values
 * and others are six-entry arrays.
 */
using UnityEngine;
using System.Collections;

using JsonFx.Json;

public class GallarIceMageBase : RangeUnitBase
{


    /// <summary>
    /// _armor, _damage and _hitpoints each hold six floats, matching the six suffixes 0 to 5 on the
    /// create_ and cancel_ keys. Changing the count in one of these means changing it in all of
    /// them. Each cancel_N refunds the full matching create_N charge: for example, create_3 charges
    /// 80 and cancel_3 returns 80. _damage_grow, _armor_grow and _hitpoints_grow are all 1.04.
    /// _priorities holds a single -1. Readers must unbox arrays to float[] or int[] and scalars to
    /// float or int, exactly as written.
    /// </summary>
    private static Hashtable _data = new Hashtable{{"_id",14},
				{"_name","gallar_icemage"},
				{"_description","item_default_desc"},
				{"_editor_category","units"},
				{"_super_class","RangeUnitBase"},
				{"_is_road",false},
				{"_prefab_path","Prefubs/Units/Gallar/gallar_warrior"},
				{"_shop_department","units"},
				{"_shop_icon","HumanDamastor"},
				{"_shoppable",false},
				{"_move",true},
				{"_fake",false},
				{"_object_height",5.0f},
				{"_armor",new float[] { 2f,2f,2f,2f,2f,2f}},
				{"_damage",new float[] { 10f,14f,18f,25f,34f,36f}},
				{"_range",15.0f},
				{"_speed",8.0f},
				{"_attack_rate",5.0f},
				{"_attack_aoe",0.0f},
				{"_agr_radius",35.0f},
				{"_rotation_speed",7.0f},
				{"_priority_tag",3},
				{"_hitpoints",new float[] { 67f,80f,95f,115f,140f,150f}},
				{"_scale",1.0f},
				{"_sort_id",6},
				{"_projectile_speed",60.0f},
				{"_costs",new RewardData(new Hashtable {				{"create_0",new RewardAction(new RewardRoll((short)0, new RewardItem("money",-25, 0, 0)))},
					{"create_1",new RewardAction(new RewardRoll((short)0, new RewardItem("money",-40, 0, 0)))},
					{"create_2",new RewardAction(new RewardRoll((short)0, new RewardItem("money",-60, 0, 0)))},
					{"create_3",new RewardAction(new RewardRoll((short)0, new RewardItem("money",-80, 0, 0)))},
					{"create_4",new RewardAction(new RewardRoll((short)0, new RewardItem("money",-100, 0, 0)))},
					{"create_5",new RewardAction(new RewardRoll((short)0, new RewardItem("money",-150, 0, 0)))},
					{"cancel_0",new RewardAction(new RewardRoll((short)0, new RewardItem("money",25, 0, 0)))},
					{"cancel_1",new RewardAction(new RewardRoll((short)0, new RewardItem("money",40, 0, 0)))},
					{"cancel_2",new RewardAction(new RewardRoll((short)0, new RewardItem("money",60, 0, 0)))},
					{"cancel_3",new RewardAction(new RewardRoll((short)0, new RewardItem("money",80, 0, 0)))},
					{"cancel_4",new RewardAction(new RewardRoll((short)0, new RewardItem("money",100, 0, 0)))},
					{"cancel_5",new RewardAction(new RewardRoll((short)0, new RewardItem("money",150, 0, 0)))}})},
				{"_item_category","units"},
				{"_race","gallar"},
				{"_primary_damage_multiplier",1.0f},
				{"_physics_size",2f},
				{"_selection_size",0f},
				{"_size",7},
				{"_upgrade",10105},
				{"_can_to_be_defender",true},
				{"_preview_scale",3f},
				{"_damage_bonus",0.0f},
				{"_damage_grow",1.04f},
				{"_armor_grow",1.04f},
				{"_hitpoints_grow",1.04f},
				{"_shadow_size",3f},
				{"_ai_attack_reaction",true},
				{"_support",false},
				{"_priorities",new int[] {-1}},
				{"_stage_length",600},
				{"_tag","unit6"},
				{"_item_name","GallarIceMage"}};
    /// <summary>
    /// _data must be declared above this field, because static fields initialize in textual order
    /// and a reordering would pass null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(GallarIceMage), _data);
    /// <summary>
    /// Returns the one shared Baseclass, so every instance sees the same table.
    /// </summary>
    public override Baseclass base_class { get { return _base_class; } }


}
