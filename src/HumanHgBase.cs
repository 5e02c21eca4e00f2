/*
 * Holds the configuration of the first headquarters building as a static table, wrapped in a
 * Baseclass for the HumanHg type. The base_class override returns that wrapper. Its _produce entry
 * names HumanHgLevel2, the next class in the chain. Unlike the unit tables, its armor, damage and
 * hitpoints are single floats rather than arrays.
 */
using System.Collections;
using JsonFx.Json;

public class HumanHgBase : HeadquarterBase
{
    #region static data
    /// <summary>
    /// The only cost entry is create, and it charges zero money; there is no cancel key.
    /// _limitations maps 22 building keys to counts, several of them 0. This table has no
    /// _stage_length key, unlike the level 2 and level 10 tables. _shop_icon holds a {0}
    /// composite-format placeholder instead of a plain icon name.
    /// </summary>
    private static
     Hashtable _data = new Hashtable
    {
		{"_id",17},
		{"_name",(string)"n_human_hq"},
		{"_description",(string)"d_human_hq"},
		{"_editor_category",(string)"buildings"},
		{"_super_class",(string)"HeadquarterBase"},
		{"_is_road",false},
		{"_prefab_path",(string)"Prefubs/Buildings/Human/hq/4"},
		{"_shop_department",(string)"resource"},
		{"_shop_icon",(string)"{0}/images/icons/HumanHQ1.png"},
		{"_shoppable",false},
		{"_move",true},
		{"_fake",false},
		{"_object_height",12F},
		{"_armor",0F},
		{"_damage",0F},
		{"_range",1F},
		{"_speed",0F},
		{"_attack_rate",0F},
		{"_attack_aoe",0F},
		{"_agr_radius",0F},
		{"_rotation_speed",0F},
		{"_priority_tag",4},
		{"_hitpoints",1500F},
		{"_scale",1F},
		{"_sort_id",10000},
		{"_projectile_speed",25F},
		{"_costs",new RewardData(
		new Hashtable{
		{"create",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",0, 0, 0)
		})
		})},
		})
		},
		{"_item_category",(string)"buildings"},
		{"_primary_damage_multiplier",1F},
		{"_tag",(string)"hg"},
		{"_race",(string)"human"},
		{"_width",4},
		{"_height",4},
		{"_item_name",(string)"HumanHg"},
		{"_level",1},
		{"_produce",(string)"HumanHgLevel2"},
		{"_capacity",2000},
		{"_preview_scale",0.8F},
		{"_limitations",new Hashtable{
		{"altar",1},
		{"extractor",2},
		{"storage",1},
		{"stash",0},
		{"wall",15},
		{"turret1",2},
		{"turret2",0},
		{"turret3",0},
		{"turret4",0},
		{"turret5",0},
		{"turret6",0},
		{"turret7",0},
		{"turret8",0},
		{"trap1",0},
		{"trap2",0},
		{"trap3",0},
		{"clan_hall",0},
		{"camp",1},
		{"barraks",1},
		{"factory",0},
		{"flag",10},
		{"lab",0},
		}},
    };

    /// <summary>
    /// _data is declared above so it is already filled when this initializer runs.
    /// </summary>
    public static
     Baseclass _base_class = new
     Baseclass(typeof(HumanHg), _data);

    #endregion
    /// <summary>
    /// All instances share this single static object.
    /// </summary>
    public override Baseclass base_class
    {
        get
        {
            return _base_class;
        }
    }

}
