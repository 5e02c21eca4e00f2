/*
 * Holds the configuration of a moving support unit: its stats, costs, skills and shop and prefab
 * entries. The table is built first and then wrapped with the HumanHealer type in a static
 * Baseclass. The base_class override returns that Baseclass to every instance. The _super_class
 * string names HealerUnitBase, which matches the class this type derives from, and _support is
 * true here.
 */
using System.Collections;
using JsonFx.Json;

public class HumanHealerBase : HealerUnitBase
{
    #region static data
    /// <summary>
    /// The table is a plain Hashtable, so nothing checks key names or value types when it is built.
    /// A misspelled key is stored without error, and a duplicate key throws during type
    /// initialization. Each cancel_N entry returns exactly what the matching create_N entry
    /// charges. For example, create_3 takes -20000 money and cancel_3 adds 20000.
    /// </summary>
    private static
     Hashtable _data = new Hashtable
    {
		{"_id",3},
		{"_name",(string)"human_healer"},
		{"_description",(string)"item_default_desc"},
		{"_editor_category",(string)"units"},
		{"_super_class",(string)"HealerUnitBase"},
		{"_is_road",false},
		{"_prefab_path",(string)"Prefubs/Units/Human/healer"},
		{"_shop_department",(string)"units"},
		{"_shop_icon",(string)"HumanHealer"},
		{"_shoppable",true},
		{"_move",true},
		{"_fake",false},
		{"_object_height",6F},
		{"_armor",new float[]{50F, 50F, 50F, 50F}},
		{"_damage",new float[]{32F, 40F, 55F, 70F}},
		{"_range",25F},
		{"_speed",12F},
		{"_attack_rate",1F},
		{"_attack_aoe",3F},
		{"_agr_radius",35F},
		{"_rotation_speed",7F},
		{"_priority_tag",3},
		{"_hitpoints",new float[]{150F, 200F, 340F, 500F}},
		{"_scale",1F},
		{"_sort_id",6},
		{"_projectile_speed",25F},
		{"_costs",new RewardData(
		new Hashtable{
		{"create_0",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",-10000, 0, 0)
		})
		})},
		{"create_1",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",-12000, 0, 0)
		})
		})},
		{"create_2",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",-15000, 0, 0)
		})
		})},
		{"create_3",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",-20000, 0, 0)
		})
		})},
		{"cancel_0",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",10000, 0, 0)
		})
		})},
		{"cancel_1",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",12000, 0, 0)
		})
		})},
		{"cancel_2",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",15000, 0, 0)
		})
		})},
		{"cancel_3",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",20000, 0, 0)
		})
		})},
		})
		},
		{"_item_category",(string)"units"},
		{"_race",(string)"human"},
		{"_primary_damage_multiplier",1F},
		{"_physics_size",2F},
		{"_selection_size",4F},
		{"_size",14},
		{"_upgrade",10002},
		{"_can_to_be_defender",true},
		{"_preview_scale",3F},
		{"_damage_bonus",0F},
		{"_damage_grow",1.04F},
		{"_armor_grow",1.04F},
		{"_hitpoints_grow",1.04F},
		{"_shadow_size",3F},
		{"_ai_attack_reaction",true},
		{"_support",true},
		{"_priorities",new int[]{-1}},
		{"_attack_icon",(string)"icon_health"},
		{"_stage_length",480},
		{"_skills",new Hashtable{
		{"TimeWarper",2},
		{"MassRegeneration",3},
		{"PulsedHealingSystem",4},
		}},
		{"_tag",(string)"unit4"},
		{"_item_name",(string)"HumanHealer"},
    };

    /// <summary>
    /// This field must be declared after _data, because static initializers run top to bottom;
    /// otherwise Baseclass gets a null table.
    /// </summary>
    public static
     Baseclass _base_class = new
     Baseclass(typeof(HumanHealer), _data);

    #endregion
    /// <summary>
    /// The override only hands back the shared static object, so the class does no work per
    /// instance.
    /// </summary>
    public override Baseclass base_class
    {
        get
        {
            return _base_class;
        }
    }

}
