/*
 * Extends the base description with a Netural row listing the targets from
 * `ObjectsInRadiusManager.check_targets`, joined with commas.
 */
using System.Collections.Generic;

public class VacuumEssences : VacuumEssencesBase
{
  public VacuumEssences()
  {
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    List<SkillDescriptionParameter> skillDescription = base.get_skill_description();
    skillDescription.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_target"), 
      string.Join(", ", ObjectsInRadiusManager.check_targets((SkillBase) this)),
      SkillDescriptionParameter.ParameterType.Netural, false));
    return skillDescription;
  }
}
