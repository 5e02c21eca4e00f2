/// <summary>
/// Holds the static settings of the ImpregnabilityScroll item in a string-keyed table. It wraps
/// them, with that type, in one shared Baseclass that base_class returns for every instance.
/// </summary>
public class ImpregnabilityScrollBase : SkillScrollBase
{
  /// <summary>
  /// The single create roll pairs two items, -39 gold and +1 ImpregnabilityScroll, so one action
  /// holds both the price and the granted scroll. _shop_icon keeps a {0} composite-format
  /// placeholder that string formatting fills in.
  /// </summary>
  private static System.Collections.Hashtable _data = new System.Collections.Hashtable {
    { "_id",10009},
    { "_damage",0F},
    { "_attack_rate",0F},
    { "_hitpoints",0F},
    { "_range",0F},
    { "_speed",0F},
    { "_armor",0F},
    { "_editor_category","scrolls"},
    { "_item_category","inventory"},
    { "_super_class","SkillScrollBase"},
    { "_shop_department","scrolls"},
    { "_stack",1},
    { "_tag","scroll"},
    { "_race","common"},
    { "_sort_id",10000},
    { "_type","attacking"},
    { "_target","aoe"},
    { "_name","impregnability_scroll"},
    { "_shop_icon","{0}/images/icons/relic_impregnability.png"},
    { "_description","impregnability_scroll_desc"},
    { "_skill",2017},
    { "_shoppable",false},
    { "_duration",15},
    { "_crosshair","spell_cursor_1"},
    { "_costs",
      new RewardData(
        new System.Collections.Hashtable {
          { "create", new RewardAction(new RewardRoll[]{
            new RewardRoll(0, new RewardItem[]{
              new RewardItem("gold", -39, 0, 0),
              new RewardItem("ImpregnabilityScroll", 1, 0, 0)
              })
            })
          }
        })
    },
    { "_item_name","ImpregnabilityScroll"}
  };
  /// <summary>
  /// Declared after _data, which static initialization therefore builds first.
  /// </summary>
  public static Baseclass _base_class = new Baseclass(typeof(ImpregnabilityScroll), _data);
  public override Baseclass base_class {
    get {
      return _base_class;
    }
  }
}
