/*
 * Supplies the attribute table for level 10 of the 1x1 gallar wall, which ends the chain. Unlike
 * the level 1 to 8 tables, it has no _produce key, so a Hashtable lookup of that key returns null.
 * The table goes with typeof(GallarWallLevel10) into one static Baseclass that all instances
 * share.
 */
using System.Collections;
using UnityEngine;

public class GallarWallLevel10Base : WallBase
{
    /// <summary>
    /// Level 10 has 4500 hitpoints and a create cost of money -7200000, six times the level 8 cost
    /// of 1200000. _require_hg_level equals _level here, both 10, while levels 1 to 8 each require
    /// one more than their own level. Only a create action appears under _costs.
    /// </summary>
    private static Hashtable _data = new Hashtable() {
            {"_id", 185},
            {"_name", "n_gallar_wall"},
            {"_description", "d_gallar_wall"},
            {"_editor_category", "buildings"},
            {"_super_class", "WallBase"},
            {"_is_road", false},
            {"_prefab_path", "Prefubs/Buildings/Gallar/gallar_wall"},
            {"_shop_department", "defence"},
            {"_shop_icon", "GallarWall"},
            {"_shoppable", false},
            {"_move", true},
            {"_fake", false},
            {"_object_height", (float)5.5},
            {"_armor", (float)1},
            {"_damage", (float)0},
            {"_range", (float)1},
            {"_speed", (float)0},
            {"_attack_rate", (float)0},
            {"_attack_aoe", (float)0},
            {"_agr_radius", (float)0},
            {"_rotation_speed", (float)0},
            {"_priority_tag", 2},
            {"_hitpoints", (float)4500},
            {"_scale", (float)1},
            {"_sort_id", 10000},
            {"_projectile_speed", (float)25},
            {"_costs", new RewardData(new Hashtable() {
                    {"create", new RewardAction(new RewardRoll[] {
                        new RewardRoll(0,
                            new RewardItem("money", -7200000, 0, 0)
                        )
                    })},
                })
            },
            {"_item_category", "buildings"},
            {"_primary_damage_multiplier", (float)1},
            {"_tag", "wall"},
            {"_race", "gallar"},
            {"_width", 1},
            {"_height", 1},
            {"_preview_prefab_path", "Prefubs/Buildings/Human/wall_preview"},
            {"_preview_scale", (float)1},
            {"_stage_length", 0},
            {"_require_hg_level", 10},
            {"_level", 10},
            {"_item_name", "GallarWallLevel10"}
        };

    /// <summary>
    /// Kept after _data so the textual static initializer order passes a built table, not null, to
    /// Baseclass.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(GallarWallLevel10), _data);
    /// <summary>
    /// All instances share this one descriptor and its table.
    /// </summary>
    public override Baseclass base_class
    {
        get { return _base_class; }
    }
}
