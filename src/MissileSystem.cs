/*
 * Describes a missile skill: its damage, its radius taken from `range`, and an activation range
 * read from `base_class`.
 */
using System.Collections.Generic;

public class MissileSystem : MissileSystemBase
{
  public MissileSystem()
  {
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    // Damage is the damage attribute times the main effect value, formatted with no decimals, e.g.
    // 12 × 2.5 shows "30". The activation row is whatever `get_param` returns for
    // "_activate_range", converted with `ToString`.
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_damage"), (attributes.damage.value * this._main_effect.value).ToString("0"), SkillDescriptionParameter.ParameterType.Negative, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_effect_radius"), this.range.ToString(), SkillDescriptionParameter.ParameterType.Netural, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_range_activate"), this.base_class.get_param<object>("_activate_range").ToString(), SkillDescriptionParameter.ParameterType.Netural, false)
      };
  }
}
