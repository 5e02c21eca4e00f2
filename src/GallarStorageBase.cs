/*
 * Defines level 1 of the Gallar storage building as one static settings table, which is bound to
 * the GallarStorage type in a shared Baseclass built when the type initializes. Every instance
 * returns that same object from base_class. Through _produce the table leads on to
 * GallarStorageLevel2.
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


public class GallarStorageBase : GallarStorageControlerBase
{
    #region Static
    /// <summary>
    /// Unlike the turret tables, there is no create charge here. The upgrade entry grants max_money
    /// of 3600, the same number as _capacity, and cancel gives back 25 money. Because the
    /// collection initializer adds each key, a repeated key throws while the type initializes.
    /// </summary>
    private static Hashtable _data = new Hashtable {
    { "_id", 160 },
    { "_name", "n_human_storage" },
    { "_description", "d_human_storage" },
    { "_editor_category", "buildings" },
    { "_super_class", "GallarStorageControlerBase" },
    { "_is_road", false },
    { "_prefab_path", "Prefubs/Buildings/Gallar/gallar_storage" },
    { "_shop_department", "buildings" },
    { "_shop_icon", "GallarStorage" },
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
    { "_priority_tag", 5 },
    { "_hitpoints", 700f },
    { "_scale", 1f },
    { "_sort_id", 10000 },
    { "_projectile_speed", 25f },
    { "_costs", new RewardData(new Hashtable {
          { "upgrade", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "max_money", quantity:3600 ) }
                ) }
              )
            },
      { "cancel", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity: 25 ) }
                ) }
              )
            }
      }) },
    { "_item_category", "buildings" },
    { "_primary_damage_multiplier", 1f },
    { "_tag", "storage" },
    { "_race", "human" },
    { "_width", 2 },
    { "_height", 2 },
    { "_preview_scale", 1f },
    { "_produce", "GallarStorageLevel2" },
    { "_stage_length", 720 },
    { "_capacity", 3600 },
    { "_level", 1 },
    { "_item_name", "GallarStorage" },
  };

    /// <summary>
    /// Static initializers run top to bottom, so _data has to be declared first or the Baseclass
    /// would receive null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(GallarStorage), GallarStorageBase._data);
    #endregion

    public override Baseclass base_class
    {
        // Returns the single static Baseclass rather than building a new one, so all instances
        // share one settings object.
        get { return _base_class; }
    }
}
