/*
 * Describes level 7 of the Gallar plasma turret as a static table that is paired with the
 * GallarPlasmaTurretLevel7 type in one shared Baseclass, which base_class hands to every instance.
 * Unlike levels 2 to 6, the table has no _produce entry, so it names no further level.
 */
using UnityEngine;
using System.Collections;
using Game;
using Item;
using Holoville.HOTween;
using Units;
using Item;
using Root;
using Bonus;


public class GallarPlasmaTurretLevel7Base : GallarPlasmaTurretControlerBase
{
    #region Static
    /// <summary>
    /// Damage is 30 and hitpoints are 1500. _require_hg_level stays at 10, the same value as level
    /// 6. Cancel returns 4500000 of the 9000000 create charge, which is half. A duplicated key
    /// would throw during type initialization.
    /// </summary>
    private static Hashtable _data = new Hashtable {
    { "_id", 212 },
    { "_name", "n_gallar_plasma" },
    { "_description", "d_gallar_plasma" },
    { "_editor_category", "buildings" },
    { "_super_class", "GallarPlasmaTurretControlerBase" },
    { "_is_road", false },
    { "_prefab_path", "Prefubs/Buildings/Gallar/gallar_plasma_turret" },
    { "_shop_department", "buildings" },
    { "_shop_icon", "GallarTurret" },
    { "_shoppable", false },
    { "_move", true },
    { "_fake", false },
    { "_object_height", 5.5f },
    { "_armor", 1f },
    { "_damage", 30f },
    { "_range", 35f },
    { "_speed", 0f },
    { "_attack_rate", 5f },
    { "_attack_aoe", 0f },
    { "_agr_radius", 0f },
    { "_rotation_speed", 0f },
    { "_priority_tag", 1 },
    { "_hitpoints", 1500f },
    { "_scale", 1f },
    { "_sort_id", 10000 },
    { "_projectile_speed", 0f },
    { "_costs", new RewardData(new Hashtable {
          { "create", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity:-9000000 ) }
                ) }
              )
            },
      { "cancel", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity: 4500000 ) }
                ) }
              )
            }
      }) },
    { "_item_category", "buildings" },
    { "_primary_damage_multiplier", 1f },
    { "_tag", "turret3" },
    { "_race", "human" },
    { "_width", 2 },
    { "_height", 2 },
    { "_preview_scale", 1f },
    { "_stage_length", 777600 },
    { "_require_hg_level", 10 },
    { "_priorities", new int[] { -1 } },
    { "_level", 7 },
    { "_item_name", "GallarPlasmaTurretLevel7" },
  };

    /// <summary>
    /// Static field initializers run in declaration order, so _data must remain above this line or
    /// a null table is passed in.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(GallarPlasmaTurretLevel7), GallarPlasmaTurretLevel7Base._data);
    #endregion

    public override Baseclass base_class
    {
        get { return _base_class; }
    }
}
