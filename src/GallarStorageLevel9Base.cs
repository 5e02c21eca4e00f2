/*
 * Defines the fixed attribute table for level 9 of a 2x2 storage building and wraps it in one
 * Baseclass descriptor. The static Hashtable is built first. It is then passed with
 * typeof(GallarStorageLevel9) to the Baseclass constructor. Every instance's base_class property
 * returns that single shared descriptor.
 */
using System.Collections;
using UnityEngine;

public class GallarStorageLevel9Base : GallarStorageControlerBase
{
    /// <summary>
    /// Keys are strings and values are boxed: whole numbers stay int, the (float) casts store
    /// floats, and _costs holds a RewardData keyed by create, upgrade and cancel. Create records
    /// money as -600000, and cancel's 300000 is half that amount. Upgrade lists max_money 600000,
    /// half of the 1200000 _capacity. _produce names GallarStorageLevel10 as the next step, and
    /// _stage_length is nonzero here, unlike the wall tables.
    /// </summary>
    private static Hashtable _data = new Hashtable() {
            {"_id", 168},
            {"_name", "n_human_storage"},
            {"_description", "d_human_storage"},
            {"_editor_category", "buildings"},
            {"_super_class", "GallarStorageControlerBase"},
            {"_is_road", false},
            {"_prefab_path", "Prefubs/Buildings/Gallar/gallar_storage"},
            {"_shop_department", "buildings"},
            {"_shop_icon", "GallarStorage"},
            {"_shoppable", false},
            {"_move", true},
            {"_fake", false},
            {"_object_height", (float)10},
            {"_armor", (float)1},
            {"_damage", (float)0},
            {"_range", (float)0},
            {"_speed", (float)0},
            {"_attack_rate", (float)0},
            {"_attack_aoe", (float)0},
            {"_agr_radius", (float)0},
            {"_rotation_speed", (float)0},
            {"_priority_tag", 5},
            {"_hitpoints", (float)2200},
            {"_scale", (float)1},
            {"_sort_id", 10000},
            {"_projectile_speed", (float)25},
            {"_costs", new RewardData(new Hashtable() {
                    {"create", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0,
                            new RewardItem("money", -600000, 0, 0)
                        )
                    })},
                    {"upgrade", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0,
                            new RewardItem("max_money", 600000, 0, 0)
                        )
                    })},
                    {"cancel", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0,
                            new RewardItem("money", 300000, 0, 0)
                        )
                    })},
                })
            },
            {"_item_category", "buildings"},
            {"_primary_damage_multiplier", (float)1},
            {"_tag", "storage"},
            {"_race", "human"},
            {"_width", 2},
            {"_height", 2},
            {"_preview_scale", (float)1},
            {"_produce", "GallarStorageLevel10"},
            {"_stage_length", 43200},
            {"_capacity", 1200000},
            {"_level", 9},
            {"_require_hg_level", 9},
            {"_item_name", "GallarStorageLevel9"}
        };

    /// <summary>
    /// Must stay below _data because static initializers run in textual order; moved above it,
    /// Baseclass would receive null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(GallarStorageLevel9), _data);
    /// <summary>
    /// Returns the static descriptor, so all instances share one Baseclass and one _data table
    /// rather than building their own.
    /// </summary>
    public override Baseclass base_class
    {
        get { return _base_class; }
    }
}
