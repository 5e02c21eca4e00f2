/*
 * Defines the fixed stats, costs and skills of one moving ranged unit as a key-value table, and
 * exposes them through one shared Baseclass object. The table is built first and then passed with
 * the HumanGunner type into the Baseclass constructor. The base_class override returns that
 * object. The armor, damage and hitpoints arrays each hold four values, the same count as the
 * create_N and cancel_N cost entries.
 */
using System.Collections;
using JsonFx.Json;

public class HumanGunnerBase : RangeUnitBase
{
    #region static data
    /// <summary>
    /// Each initializer entry goes through Hashtable.Add, so a repeated key throws while the type
    /// initializes. The literal fixes the boxed type: 12F is stored as a float, and writing 12
    /// would store an int. Each cancel_N amount is its create_N amount with the sign flipped. For
    /// example, create_2 charges -80000 money and cancel_2 gives back 80000.
    /// </summary>
    private static
     Hashtable _data = new Hashtable
    {
		{"_id",8},
		{"_name",(string)"human_gunner"},
		{"_description",(string)"item_default_desc"},
		{"_editor_category",(string)"units"},
		{"_super_class",(string)"RangeUnitBase"},
		{"_is_road",false},
		{"_prefab_path",(string)"Prefubs/Units/Human/bfr"},
		{"_shop_department",(string)"units"},
		{"_shop_icon",(string)"HumanBrf"},
		{"_shoppable",true},
		{"_move",true},
		{"_fake",false},
		{"_object_height",12F},
		{"_armor",new float[]{5F, 5F, 5F, 5F}},
		{"_damage",new float[]{400F, 450F, 500F, 537.5F}},
		{"_range",10F},
		{"_speed",6F},
		{"_attack_rate",0.4F},
		{"_attack_aoe",0F},
		{"_agr_radius",35F},
		{"_rotation_speed",7F},
		{"_priority_tag",3},
		{"_hitpoints",new float[]{2650F, 3350F, 3800F, 4350F}},
		{"_scale",1F},
		{"_sort_id",10},
		{"_projectile_speed",150F},
		{"_costs",new RewardData(
		new Hashtable{
		{"create_0",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",-50000, 0, 0)
		})
		})},
		{"create_1",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",-60000, 0, 0)
		})
		})},
		{"create_2",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",-80000, 0, 0)
		})
		})},
		{"create_3",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",-100000, 0, 0)
		})
		})},
		{"cancel_0",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",50000, 0, 0)
		})
		})},
		{"cancel_1",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",60000, 0, 0)
		})
		})},
		{"cancel_2",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",80000, 0, 0)
		})
		})},
		{"cancel_3",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",100000, 0, 0)
		})
		})},
		})
		},
		{"_item_category",(string)"units"},
		{"_race",(string)"human"},
		{"_primary_damage_multiplier",1F},
		{"_physics_size",2F},
		{"_selection_size",7F},
		{"_size",25},
		{"_upgrade",10007},
		{"_can_to_be_defender",true},
		{"_preview_scale",1.6F},
		{"_damage_bonus",0F},
		{"_damage_grow",1.04F},
		{"_armor_grow",1.04F},
		{"_hitpoints_grow",1.04F},
		{"_shadow_size",10F},
		{"_ai_attack_reaction",true},
		{"_support",false},
		{"_priorities",new int[]{-1}},
		{"_attack_icon",(string)"icon_bullet"},
		{"_stage_length",2700},
		{"_skills",new Hashtable{
		{"RecyclableMaterials",2},
		{"MentalSuppressionSystem",3},
		{"NuclearRocket",4},
		}},
		{"_tag",(string)"unit8"},
		{"_item_name",(string)"HumanGunner"},
    };

    /// <summary>
    /// Static field initializers run in textual order, so _data must stay above this field; placed
    /// below it, the constructor would receive null.
    /// </summary>
    public static
     Baseclass _base_class = new
     Baseclass(typeof(HumanGunner), _data);

    #endregion
    /// <summary>
    /// Every instance returns the same static reference; no per-instance copy is made.
    /// </summary>
    public override Baseclass base_class
    {
        get
        {
            return _base_class;
        }
    }

}
