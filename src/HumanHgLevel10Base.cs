/*
 * Holds the configuration of the tenth headquarters level in a static table, wrapped in a
 * Baseclass for HumanHgLevel10. The base_class override returns that wrapper. This table has no
 * _produce key, while the level 1 and level 2 tables each name a next class there.
 */
using System.Collections;
using JsonFx.Json;

public class HumanHgLevel10Base : HeadquarterBase
{
    #region static data
    /// <summary>
    /// The create entry charges two items at once, -8500000 money and -75 level. The cancel entry
    /// returns only 4250000 money, which is half the money charged, and gives no level back.
    /// _limitations has the same 22 keys as the lower levels, but with higher counts, such as wall
    /// 180 against 35 at level 2. _stage_length is 1209600 here, against 60 at level 2.
    /// </summary>
    private static
     Hashtable _data = new Hashtable
    {
		{"_id",26},
		{"_name",(string)"n_human_hq"},
		{"_description",(string)"d_human_hq"},
		{"_editor_category",(string)"buildings"},
		{"_super_class",(string)"HeadquarterBase"},
		{"_is_road",false},
		{"_prefab_path",(string)"Prefubs/Buildings/Human/hq/10"},
		{"_shop_department",(string)"resource"},
		{"_shop_icon",(string)"{0}/images/icons/HumanHQ10.png"},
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
		{"_hitpoints",10000F},
		{"_scale",1F},
		{"_sort_id",10000},
		{"_projectile_speed",25F},
		{"_costs",new RewardData(
		new Hashtable{
		{"create",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",-8500000, 0, 0),
		new RewardItem("level",-75, 0, 0)
		})
		})},
		{"cancel",new RewardAction(new RewardRoll[]{
		new RewardRoll(0, new RewardItem[]{
		new RewardItem("money",4250000, 0, 0)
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
		{"_item_name",(string)"HumanHgLevel10"},
		{"_level",10},
		{"_capacity",2000},
		{"_preview_scale",0.8F},
		{"_limitations",new Hashtable{
		{"altar",1},
		{"extractor",7},
		{"storage",4},
		{"stash",1},
		{"wall",180},
		{"turret1",3},
		{"turret2",2},
		{"turret3",3},
		{"turret4",0},
		{"turret5",3},
		{"turret6",3},
		{"turret7",2},
		{"turret8",2},
		{"trap1",4},
		{"trap2",4},
		{"trap3",4},
		{"clan_hall",1},
		{"camp",4},
		{"barraks",4},
		{"flag",10},
		{"factory",2},
		{"lab",1},
		}},
		{"_stage_length",1209600},
    };

    /// <summary>
    /// Static initializers run in textual order, so this field must stay below _data to receive a
    /// filled table.
    /// </summary>
    public static
     Baseclass _base_class = new
     Baseclass(typeof(HumanHgLevel10), _data);

    #endregion
    /// <summary>
    /// Returns the shared static object; there is no per-instance state.
    /// </summary>
    public override Baseclass base_class
    {
        get
        {
            return _base_class;
        }
    }

}
