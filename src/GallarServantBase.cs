#if (!UNITY_EDITOR)

using UnityEngine;
using System.Collections;
using Game;
using Item;
using Holoville.HOTween;
using Units;
using Item;
using Root;


public class GallarServantBase : MeleeUnitBase
{
    #region Static
    private static Hashtable _data =
    new Hashtable {
    { "_id", 15 },
    { "_name", "gallar_servant" },
    { "_description", "item_default_desc" },
    { "_editor_category", "units" },
    { "_super_class", "MeleeUnitBase" },
    { "_is_road", false },
    { "_prefab_path", "Prefubs/Units/Gallar/shadow" },
    { "_shop_department", "units" },
    { "_shop_icon", "HumanTheif" },
    { "_shoppable", true },
    { "_move", true },
    { "_fake", false },
    { "_object_height", 5f },
    { "_armor", new float[] {2f, 2f, 2f, 2f, 2f, 2f} },
    { "_damage", new float[] {19f, 25f, 34f, 43f, 58f, 76f}},
    { "_range", 5f },
    { "_speed", 16f },
    { "_attack_rate", 1f },
    { "_attack_aoe", 0f },
    { "_agr_radius", 35f },
    { "_rotation_speed", 7f },
    { "_priority_tag", 3 },
    { "_hitpoints", new float[] {44f, 54f, 64f, 76f, 92f, 120f} },
    { "_scale", 1f },
    { "_sort_id", 3 },
    { "_projectile_speed", 60f },
    { "_costs", new RewardData(new Hashtable {
          { "create_0", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity:-25 ) }
                ) }
              )
            },
      { "create_1", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity:-40 ) }
                ) }
              )
            },
      { "create_2", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity:-60 ) }
                ) }
              )
            },
      { "create_3", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity:-80 ) }
                ) }
              )
            },
      { "create_4", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity:-100 ) }
                ) }
              )
            },
      { "create_5", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity:-150 ) }
                ) }
              )
            },
      { "cancel_0", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity: 25 ) }
                ) }
              )
            },
      { "cancel_1", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity: 40 ) }
                ) }
              )
            },
      { "cancel_2", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity: 60 ) }
                ) }
              )
            },
      { "cancel_3", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity: 80 ) }
                ) }
              )
            },
      { "cancel_4", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity: 100 ) }
                ) }
              )
            },
      { "cancel_5", new RewardAction( new RewardRoll[] { new RewardRoll( rolls:0,
                  rewards: new RewardItem[] { new RewardItem( item_name: "money", quantity: 150 ) }
                ) }
              )
            }
      }) },
    { "_item_category", "units" },
    { "_race", "gallar" },
    { "_primary_damage_multiplier", 1f },
    { "_physics_size", 2f },
    { "_selection_size", 0f },
    { "_size", 5 },
    { "_upgrade", 10106 },
    { "_can_to_be_defender", true },
    { "_preview_scale", 3.5f },
    { "_damage_bonus", 0f },
    { "_damage_grow", 1.04f },
    { "_armor_grow", 1.04f },
    { "_hitpoints_grow", 1.04f },
    { "_shadow_size", 3f },
    { "_ai_attack_reaction", true },
    { "_support", false },
    { "_priorities", new int[] { -1 } },
    { "_stage_length", 120 },
    { "_tag", "unit3" },
    { "_item_name", "GallarServant" },
  };

    public static Baseclass _base_class = new Baseclass(typeof(GallarServant), GallarServantBase._data);
    #endregion

    public override Baseclass base_class
    {
        get { return _base_class; }
    }
}

#endif
