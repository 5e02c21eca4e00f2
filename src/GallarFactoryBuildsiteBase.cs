/*
 * Defines the factory build site as a static Hashtable on BuildingBase, not UnitsFactoryBase. It
 * wraps the table in one Baseclass for GallarFactoryBuildsite and returns it through base_class,
 * and its _produce entry leads to GallarFactory.
 */
using System.Collections;
using UnityEngine;

public class GallarFactoryBuildsiteBase : BuildingBase
{
    /// <summary>
    /// It is the only table here with _shoppable true, and it sits in the "army" shop department.
    /// It uses level 0 and race "gallar", while the factory levels use "human". _costs holds only a
    /// create price of -400000 with no cancel action, and GallarFactory refunds half of that amount
    /// on cancel.
    /// </summary>
    static private Hashtable _data = new Hashtable() { 
        { "_id", 234 }, 
        { "_name", "n_gallar_factory" }, 
        { "_description", "d_gallar_factory" }, 
        { "_editor_category", "buildings" }, 
        { "_super_class", "BuildingBase" }, 
        { "_is_road", false }, 
        { "_prefab_path", "Prefubs/Buildings/Gallar/gallar_factory" }, 
        { "_shop_department", "army" }, 
        { "_shop_icon", "GallarFactory" }, 
        { "_shoppable", true }, 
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
                { "create", new RewardAction (new RewardRoll[] { 
                        new RewardRoll (0, new RewardItem[] { 
                                new RewardItem ("money", -400000, 0, 0) 
                            })
                    })
                }
            })
        }, 
        { "_item_category", "buildings" }, 
        { "_primary_damage_multiplier", 1f }, 
        { "_tag", "factory" }, 
        { "_race", "gallar" }, 
        { "_width", 4 }, 
        { "_height", 4 }, 
        { "_preview_scale", 0.8f }, 
        { "_level", 0 }, 
        { "_produce", "GallarFactory" }, 
        { "_item_name", "GallarFactoryBuildsite" } 
    };
    /// <summary>
    /// It relies on _data being assigned before it, which the declaration order ensures.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(GallarFactoryBuildsite), _data);
    /// <summary>
    /// Returns the shared build-site definition.
    /// </summary>
    public override Baseclass base_class {
        get{ return _base_class; }
    }
}
