/*
 * Describes healing as a percentage of the target's health, built from the main effect value, e.g.
 * 15 gives "15%".
 */
using System.Collections.Generic;

public class RecyclableMaterials : RecyclableMaterialsBase
{
  public RecyclableMaterials()
  {
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_healing"), LanguageManager.get_key("skill_dialog_target_health", (object) (this._main_effect.value + "%")), SkillDescriptionParameter.ParameterType.Positive, false)
      };
  }
}
