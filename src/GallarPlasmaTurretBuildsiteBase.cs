#if (!UNITY_EDITOR)
using UnityEngine;
using System.Collections;
using Game;
using Item;
using Holoville.HOTween;
using Units;
using Item;
using Root;
using Bonus;


public class GallarPlasmaTurretBuildsiteBase : BuildingBase
{
    #region Static
    private static Hashtable _data = new Hashtable {
    { "_id", 205 },
    { "_name", "n_gallar_plasma" },
    { "_description", "d_gallar_plasma" },
    { "_editor_category", "buildings" },
    { "_super_class", "BuildingBase" },
    { "_is_road", false },
    { "_prefab_path", "Prefubs/Buildings/Gallar/gallar_plasma_turret" },
    { "_shop_department", "defence" },
    { "_shop_icon", "GallarTurret" },
    { "_shoppable", true },
    { "_move", true },
    { "_fake", false },
    { "_object_height", 5.5f },
    { "_armor", 1f },
    { "_damage", 0f },
    { "_range", 0f },
    { "_speed", 0f },
    { "_attack_rate", 0f },
    { "_attack_aoe", 0f },
    { "_agr_radius", 0f },
    { "_rotation_speed", 0f },
    { "_priority_tag", 4 },
    { "_hitpoints", 900f },
    { "_scale", 1f },
    { "_sort_id", 10000 },
    { "_projectile_speed", 25f },
    { "_costs", new RewardData(new Hashtable {
          { "create", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity:-100000 ) }
                ) }
              )
            }
      }) },
    { "_item_category", "buildings" },
    { "_primary_damage_multiplier", 1f },
    { "_tag", "turret3" },
    { "_race", "gallar" },
    { "_width", 2 },
    { "_height", 2 },
    { "_preview_scale", 1f },
    { "_level", 0 },
    { "_produce", "GallarPlasmaTurret" },
    { "_priorities", new int[] { -1 } },
    { "_item_name", "GallarPlasmaTurretBuildsite" },
  };

    public static Baseclass _base_class = new Baseclass(typeof(GallarPlasmaTurretBuildsite), GallarPlasmaTurretBuildsiteBase._data);
    #endregion

    public override Baseclass base_class
    {
        get { return _base_class; }
    }
}
#endif
