/*
 * Describes the skill with one positive row showing the main effect value as a multiplier, e.g. 2
 * becomes "x2".
 */
using System.Collections.Generic;

public class ResonanceDrills : ResonanceDrillsBase
{
  public ResonanceDrills()
  {
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("resonance_drills_help"), "x" + this._main_effect.value, SkillDescriptionParameter.ParameterType.Positive, false)
      };
  }
}
