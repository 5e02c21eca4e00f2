/*
 * Builds, once per program run in the static constructor, a table of fixed attributes for the
 * weakness scroll and wraps it with the WeaknessScroll type in a Baseclass that every instance
 * returns.
 */
using System.Collections;
using UnityEngine;

public class WeaknessScrollBase : SkillScrollBase
{
  private static Hashtable _data;
  public static Baseclass _base_class;

  static WeaknessScrollBase()
  {
    // Every combat stat below is zero, so the item's effect comes through _skill and _duration
    // instead.
    Hashtable scalars = new Hashtable();
    scalars.Add("_id", 10012);
    scalars.Add("_damage", 0f);
    scalars.Add("_attack_rate", 0f);
    scalars.Add("_hitpoints", 0f);
    scalars.Add("_range", 0f);
    scalars.Add("_speed", 0f);
    scalars.Add("_armor", 0f);
    scalars.Add("_editor_category", "scrolls");
    scalars.Add("_item_category", "inventory");
    scalars.Add("_super_class", "SkillScrollBase");
    scalars.Add("_shop_department", "scrolls");
    scalars.Add("_stack", 1);
    scalars.Add("_tag", "scroll");
    scalars.Add("_race", "common");
    scalars.Add("_sort_id", 10000);
    scalars.Add("_type", "attacking");
    scalars.Add("_target", "aoe");
    scalars.Add("_name", "weakness_scroll");
    // The {0} placeholder is left unfilled here.
    scalars.Add("_shop_icon", "{0}/images/icons/relic_weakness.png");
    scalars.Add("_description", "weakness_scroll_desc");
    scalars.Add("_skill", 2022);
    scalars.Add("_duration", 15);
    scalars.Add("_shoppable", false);
    scalars.Add("_crosshair", "spell_cursor_3");

    // The single "create" entry pairs a 89-gold deduction with one WeaknessScroll granted.
    var costs = new Hashtable {
      {"create", new RewardAction (
          new RewardRoll (
            0,
            new RewardItem ("gold", -89),
            new RewardItem ("WeaknessScroll", 1)
          )
        )
      }
    };

    scalars.Add("_costs", new RewardData(costs));
    scalars.Add("_item_name", "WeaknessScroll");

    _data = scalars;
    // This must follow the assignment to _data, since the Baseclass is built from that table.
    _base_class = new Baseclass(typeof(WeaknessScroll), _data);
  }

  /// <summary>
  /// Returns the one static Baseclass, shared by all instances rather than built per object.
  /// </summary>
  public override Baseclass base_class
  {
    get {
      return _base_class;
    }
  }
}
