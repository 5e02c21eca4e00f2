/*
 * Describes a howitzer skill from its effect list and halts the caster's unit after each use. The
 * description reads effects at indexes 3, 1 and 2, so the list needs at least four entries.
 */
using System.Collections.Generic;

public class HowitzerGun : HowitzerGunBase
{
  public HowitzerGun()
  {
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    // The damage and area rows add a plus sign and percent to the raw effect value, e.g. 25 shows
    // "+25%". The last row carries no value.
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_effect_damage_distance"), this._effects[3].value.ToString(), SkillDescriptionParameter.ParameterType.Positive, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_damage"), "+" + this._effects[1].value + "%", SkillDescriptionParameter.ParameterType.Positive, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_effect_covered_area"), "+" + this._effects[2].value + "%", SkillDescriptionParameter.ParameterType.Positive, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_speed_zero"), string.Empty, SkillDescriptionParameter.ParameterType.Negative, false)
      };
  }

  public override bool process_event(string skill_event, object param = null)
  {
    return base.process_event(skill_event, param);
  }

  protected override void on_skill_used()
  {
    base.on_skill_used();
    // The caster must be a `UnitBase`, or the `as` cast yields null and the call to `stop` throws.
    var caster_object = this.caster_object as UnitBase;
    caster_object.stop(true);
  }
}
