/*
 * Holds the configuration of a levelled hero unit as one static table wrapped in a Baseclass for
 * the HumanHero type. The base_class override returns that wrapper to every instance. Unlike the
 * four-value unit tables, this one carries long per-step arrays and a _levels list. It also has a
 * single create cost and no cancel entry.
 */
using System.Collections;
using JsonFx.Json;

public class HumanHeroBase : HeroBase
{
    #region static data
    /// <summary>
    /// The damage, hitpoints and _levels arrays each hold 50 entries. _levels starts at 0 and rises
    /// at every step, for example 0, 8, 16, 25. Damage rises by about 13 per step (60, 73, 86, 100)
    /// and hitpoints by about 76 (317, 393, 469). Adding or dropping an entry in one array leaves
    /// it a different length from the others. The costs table has only the create key, charging
    /// -2000 money.
    /// </summary>
    private static
     Hashtable _data = new Hashtable
    {
		{"_id",270},
		{"_name",(string)"human_hero"},
		{"_description",(string)"item_default_desc"},
		{"_editor_category",(string)"units"},
		{"_super_class",(string)"HeroBase"},
		{"_is_road",false},
		{"_prefab_path",(string)"Prefubs/Units/Human/human_hero"},
		{"_shop_department",(string)"heroes"},
		{"_shop_icon",(string)"HumanHero"},
		{"_shoppable",true},
		{"_move",true},
		{"_fake",false},
		{"_object_height",7F},
		{"_armor",new float[]{7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F, 7F}},
		{"_damage",new float[]{60F, 73F, 86F, 100F, 113F, 126F, 139F, 152F, 166F, 179F, 192F, 205F, 218F, 232F, 245F, 258F, 271F, 284F, 298F, 311F, 324F, 337F, 350F, 364F, 377F, 390F, 403F, 416F, 430F, 443F, 456F, 469F, 482F, 496F, 509F, 522F, 535F, 548F, 562F, 575F, 588F, 601F, 614F, 628F, 641F, 654F, 667F, 680F, 694F, 707F}},
		{"_range",5F},
		{"_speed",10F},
		{"_attack_rate",1.2F},
		{"_attack_aoe",0F},
		{"_agr_radius",35F},
		{"_rotation_speed",7F},
		{"_priority_tag",3},
		{"_hitpoints",new float[]{317F, 393F, 469F, 545F, 621F, 697F, 773F, 849F, 925F, 1001F, 1077F, 1154F, 1230F, 1306F, 1382F, 1458F, 1534F, 1610F, 1686F, 1762F, 1838F, 1914F, 1990F, 2066F, 2142F, 2218F, 2294F, 2370F, 2446F, 2523F, 2599F, 2675F, 2751F, 2827F, 2903F, 2979F, 3055F, 3131F, 3207F, 3283F, 3359F, 3435F, 3511F, 3587F, 3663F, 3739F, 3815F, 3892F, 3968F, 4044F}},
		{"_scale",1F},
		{"_sort_id",999},
		{"_projectile_speed",25F},
		{"_costs",new RewardData(
		new Hashtable{
		{"create",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",-2000, 0, 0)
		})
		})},
		})
		},
		{"_item_category",(string)"units"},
		{"_race",(string)"human"},
		{"_primary_damage_multiplier",1F},
		{"_physics_size",2F},
		{"_selection_size",7F},
		{"_size",100},
		{"_upgrade",10010},
		{"_can_to_be_defender",true},
		{"_preview_scale",2F},
		{"_damage_bonus",0F},
		{"_damage_grow",1.04F},
		{"_armor_grow",1.04F},
		{"_hitpoints_grow",1.04F},
		{"_shadow_size",10F},
		{"_ai_attack_reaction",false},
		{"_support",false},
		{"_priorities",new int[]{-1}},
		{"_attack_icon",(string)"icon_fist"},
		{"_open_on_level",2},
		{"_tag",(string)"hero"},
		{"_stage_length",0},
		{"_skills",new Hashtable{
		{"WallBreaker",6},
		{"PowerKick",20},
		{"Leadership",32},
		}},
		{"_levels",new int[]{0, 8, 16, 25, 35, 47, 59, 72, 87, 103, 121, 140, 161, 185, 210, 238, 269, 303, 340, 381, 426, 475, 528, 587, 652, 723, 801, 886, 980, 1083, 1196, 1320, 1455, 1604, 1768, 1947, 2144, 2360, 2597, 2856, 3141, 3454, 3797, 4174, 4587, 5040, 5537, 6082, 6680, 7336}},
		{"_item_name",(string)"HumanHero"},
    };

    /// <summary>
    /// Must come after _data, since static initializers run in textual order and an earlier
    /// position would pass null.
    /// </summary>
    public static
     Baseclass _base_class = new
     Baseclass(typeof(HumanHero), _data);

    #endregion
    /// <summary>
    /// Returns the one shared static Baseclass for all instances.
    /// </summary>
    public override Baseclass base_class
    {
        get
        {
            return _base_class;
        }
    }

}
