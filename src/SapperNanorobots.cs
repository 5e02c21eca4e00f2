/*
 * Describes the skill with one Netural row giving the detonation radius, taken from `range`.
 */
using System.Collections.Generic;
using UnityEngine;

public class SapperNanorobots : SapperNanorobotsBase
{
  public SapperNanorobots()
  {
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("unit_info_dialog_detonation_radius"), this.range.ToString(), SkillDescriptionParameter.ParameterType.Netural, false)
      };
  }
}
