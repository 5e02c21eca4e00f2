/*
 * Describes a healing pulse whose first row's label and value depend on the main effect's `field`.
 * The second row shows effect index 1 as a percentage.
 */
using System.Collections.Generic;

public class PulsedHealingSystem : PulsedHealingSystemBase
{
  public PulsedHealingSystem()
  {
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    // Adds the effect value to the attribute named by `field`, e.g. an attribute of 100 plus 20
    // shows 120.
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_" + _main_effect.field), (attributes.GetAttribute(_main_effect.field).value + _main_effect.value).ToString(), SkillDescriptionParameter.ParameterType.Negative, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_attack_rate_healer"), "+" + this._effects[1].value + "%", SkillDescriptionParameter.ParameterType.Positive, false)
      };
  }
}
