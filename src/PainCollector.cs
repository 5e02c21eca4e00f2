/*
 * When processed, applies this skill's effects to the caster itself. The description shows a kill
 * bonus percentage and its stacking cap.
 */
using System.Collections.Generic;

public class PainCollector : PainCollectorBase
{
  public PainCollector()
  {
  }

  protected override bool process_skill(object param)
  {
    // With a null caster nothing is applied. False is returned in either case.
    if (this.caster_object != null)
      this.add_effects(this.caster_object);
    return false;
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    // The cap is read from the main effect's `raw_data` under "cap" and shown with a plus and
    // percent, e.g. 50 becomes "+50%".
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_killer_bonues"), LanguageManager.get_key("skill_dialog_effect_killer_value", (object) ("+" + this._main_effect.value + "%")), SkillDescriptionParameter.ParameterType.Positive, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_stack_max"), "+" + this._main_effect.raw_data[(object) "cap"].ToString() + "%", SkillDescriptionParameter.ParameterType.Positive, false)
      };
  }
}
