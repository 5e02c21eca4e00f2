/*
 * Defines the first working level of the factory on top of UnitsFactoryBase as a static Hashtable.
 * It wraps that table in one Baseclass for GallarFactory and returns it from base_class.
 * GallarFactoryBuildsite produces this type, and this one produces GallarFactoryLevel2.
 */
using System.Collections;
using UnityEngine;

public class GallarFactoryBase : UnitsFactoryBase
{
    /// <summary>
    /// _costs holds only a cancel action of 200000, which is half of the 400000 create price on
    /// GallarFactoryBuildsite. _units_produce lists a single unit type and capacity is 25. The
    /// level 2 and 3 tables extend both values. The array is a shared static instance, so writing
    /// into it would change it for every reader.
    /// </summary>
    static private Hashtable _data = new Hashtable() { 
        { "_id", 235 }, 
        { "_name", "n_gallar_factory" }, 
        { "_description", "d_gallar_factory" }, 
        { "_editor_category", "buildings" }, 
        { "_super_class", "UnitsFactoryBase" }, 
        { "_is_road", false }, 
        { "_prefab_path", "Prefubs/Buildings/Gallar/gallar_factory" }, 
        { "_shop_department", "buildings" }, 
        { "_shop_icon", "GallarFactory" }, 
        { "_shoppable", false }, 
        { "_move", true }, 
        { "_fake", false }, 
        { "_object_height", 10f }, 
        { "_armor", 1f }, 
        { "_damage", 0f }, 
        { "_range", 0f }, 
        { "_speed", 0f }, 
        { "_attack_rate", 0f }, 
        { "_attack_aoe", 0f }, 
        { "_agr_radius", 0f }, 
        { "_rotation_speed", 0f }, 
        { "_priority_tag", 4 }, 
        { "_hitpoints", 600f }, 
        { "_scale", 1f }, 
        { "_sort_id", 10000 }, 
        { "_projectile_speed", 25f }, 
        { "_costs", new RewardData (new Hashtable() {
                { "cancel", new RewardAction (new RewardRoll[] { 
                        new RewardRoll (0, new RewardItem[] { 
                                new RewardItem ("money", 200000, 0, 0) 
                            })
                    })
                }
            })
        }, 
        { "_item_category", "buildings" }, 
        { "_primary_damage_multiplier", 1f }, 
        { "_tag", "factory" }, 
        { "_race", "human" }, 
        { "_width", 4 }, 
        { "_height", 4 }, 
        { "_produce", "GallarFactoryLevel2" }, 
        { "_capacity", 25 }, 
        { "_units_produce", new string[] { "GallarIceMage" } }, 
        { "_stage_length", 14400 }, 
        { "_require_hg_level", 7 }, 
        { "_preview_scale", 0.8f }, 
        { "_level", 1 }, 
        { "_item_name", "GallarFactory" } 
    };
    /// <summary>
    /// This must stay below _data, since static initializers run top to bottom.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(GallarFactory), _data);
    /// <summary>
    /// Returns the one static factory definition.
    /// </summary>
    public override Baseclass base_class {
        get{ return _base_class; }
    }
}
