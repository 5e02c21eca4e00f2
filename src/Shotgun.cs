/*
 * Describes a damage distance and an explosion value drawn from the skill's effects.
 */
using System.Collections.Generic;
using UnityEngine;

public class Shotgun : ShotgunBase
{
  public Shotgun()
  {
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    // Distance is the range attribute minus the absolute main effect value, e.g. range 10 and
    // value -4 shows 6. Effect index 1 supplies the explosion row.
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_effect_damage_distance"), (attributes.range.value - Mathf.Abs(this._main_effect.value)).ToString(), SkillDescriptionParameter.ParameterType.Negative, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_effect_explode"), this._effects[1].value.ToString(), SkillDescriptionParameter.ParameterType.Positive, false)
      };
  }
}
