/*
 * Describes the skill with a single positive teleport row that carries no value text.
 */
using System.Collections.Generic;

public class Teleport : TeleportBase
{
  public Teleport()
  {
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_effect_teleport"), string.Empty, SkillDescriptionParameter.ParameterType.Positive, false)
      };
  }
}
