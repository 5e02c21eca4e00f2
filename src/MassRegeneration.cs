/*
 * Describes the skill with one positive row showing the main effect value as a percentage, e.g. 10
 * appears as "+10%".
 */
using System.Collections.Generic;

public class MassRegeneration : MassRegenerationBase
{
  public MassRegeneration()
  {
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_range_heal"), "+" + this._main_effect.value + "%", SkillDescriptionParameter.ParameterType.Positive, false)
      };
  }
}
