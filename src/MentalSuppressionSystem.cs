/*
 * Builds three description rows: the main effect's radius as the covered area, a fixed localized
 * target text, and `_range` as the activation distance. Radius and `_range` are separate values.
 * The target row is marked Negative and the other two are Netural.
 */
using System.Collections.Generic;
using UnityEngine;

public class MentalSuppressionSystem : MentalSuppressionSystemBase
{
  public MentalSuppressionSystem()
  {
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_effect_covered_area"), this._main_effect.radius.ToString(), SkillDescriptionParameter.ParameterType.Netural, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_effect_target"), LanguageManager.get_key("mental_suppression_skill_target"), SkillDescriptionParameter.ParameterType.Negative, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_effect_distance_to_active"), this._range.ToString(), SkillDescriptionParameter.ParameterType.Netural, false)
      };
  }
}
