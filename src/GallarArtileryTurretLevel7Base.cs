/*
 * Defines the level-7 gallar artillery turret record, the last table in the chain shown. Its
 * static Hashtable is paired with the GallarArtileryTurretLevel7 type in one Baseclass, which
 * base_class returns. Unlike levels 3 to 6, the table has no _produce entry, so it names no
 * further level. Name, description, icon, prefab, footprint and non-scaling stats match the lower
 * levels.
 */
using System.Collections;
using JsonFx.Json;

public class GallarArtileryTurretLevel7Base : GallarArtilleryTurretControlerBase
{
    /// <summary>
    /// Damage 240 rises by 60 from level 6's 180, twice the earlier +30 steps, while hitpoints 1200
    /// keep the +100 step. Create is -7800000 money and cancel +3900000, half as before.
    /// _stage_length is 604800 and _require_hg_level stays at 10, the same as level 6. With no
    /// _produce key, a lookup of that key on this table finds nothing.
    /// </summary>
    private static Hashtable _data = new Hashtable {
        {
            "_id",
            204
        },
        {
            "_name",
            "n_gallar_artilery"
        },
        {
            "_description",
            "d_gallar_artilery"
        },
        {
            "_editor_category",
            "buildings"
        },
        {
            "_super_class",
            "GallarArtilleryTurretControlerBase"
        },
        {
            "_is_road",
            false
        },
        {
            "_prefab_path",
            "Prefubs/Buildings/Gallar/gallar_artillery_turret"
        },
        {
            "_shop_department",
            "buildings"
        },
        {
            "_shop_icon",
            "GallarArtileryTurret"
        },
        {
            "_shoppable",
            false
        },
        {
            "_move",
            true
        },
        {
            "_fake",
            false
        },
        {
            "_object_height",
            6f
        },
        {
            "_armor",
            1f
        },
        {
            "_damage",
            240f
        },
        {
            "_range",
            45f
        },
        {
            "_speed",
            0f
        },
        {
            "_attack_rate",
            0.3f
        },
        {
            "_attack_aoe",
            4f
        },
        {
            "_agr_radius",
            0f
        },
        {
            "_rotation_speed",
            0f
        },
        {
            "_priority_tag",
            1
        },
        {
            "_hitpoints",
            1200f
        },
        {
            "_scale",
            1f
        },
        {
            "_sort_id",
            10000
        },
        {
            "_projectile_speed",
            30f
        },
        {
            "_costs",
            new RewardData(new Hashtable {
                {
                    "create",
                    new RewardAction(
                        new RewardRoll[]
                        {
                            new RewardRoll(
                                0,
                                new RewardItem("money", -7800000, 0, 0)
                            )
                        }
                    )
                },
                {
                    "cancel",
                    new RewardAction(
                        new RewardRoll[]
                        {
                            new RewardRoll(
                                0,
                                new RewardItem("money", 3900000, 0, 0)
                            )
                        }
                    )
                }
            })
        },
        {
            "_item_category",
            "buildings"
        },
        {
            "_primary_damage_multiplier",
            1f
        },
        {
            "_tag",
            "turret2"
        },
        {
            "_race",
            "human"
        },
        {
            "_width",
            2
        },
        {
            "_height",
            2
        },
        {
            "_preview_scale",
            1f
        },
        {
            "_stage_length",
            604800
        },
        {
            "_priorities",
            new int[1] { -1 }
        },
        {
            "_require_hg_level",
            10
        },
        {
            "_level",
            7
        },
        {
            "_item_name",
            "GallarArtileryTurretLevel7"
        }
    };

    /// <summary>
    /// Static field initializers run in declaration order, so _data must stay above this field or
    /// the constructor receives null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(
        typeof(GallarArtileryTurretLevel7),
        _data
    );

    /// <summary>
    /// Returns the one shared static Baseclass for every level-7 turret rather than creating a new
    /// one.
    /// </summary>
    public override Baseclass base_class
    {
        get {
            return _base_class;
        }
    }
}
