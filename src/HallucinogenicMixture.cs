/*
 * Builds the skill dialog rows for a probability-based effect. One positive row shows
 * `_probability` through a localized probability text, and one Netural row shows the main effect's
 * duration in seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class HallucinogenicMixture : HallucinogenicMixtureBase
{
  public HallucinogenicMixture()
  {
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_bash"), LanguageManager.get_key("skill_effect_probablity_based", (object) this._probability), SkillDescriptionParameter.ParameterType.Positive, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_duration"), LanguageManager.get_key("seconds_medium", (object) this._main_effect.duration), SkillDescriptionParameter.ParameterType.Netural, false)
      };
  }
}
