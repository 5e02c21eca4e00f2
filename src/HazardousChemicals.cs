/*
 * Applies the base class's effects to every object except `HumanChemist` ones. The description
 * shows damage over time, the aura radius and an ally warning row.
 */
using System.Collections.Generic;
using UnityEngine;

public class HazardousChemicals : HazardousChemicalsBase
{
  public HazardousChemicals()
  {
  }

  protected override void add_effects(ObjectBase obj)
  {
    // The `is` test also matches subclasses of `HumanChemist`, so those objects get none of this
    // skill's effects.
    if (obj is HumanChemist)
      return;
    base.add_effects(obj);
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    // The damage row shows half the damage attribute, e.g. 30 displays 15. The warning row has an
    // empty value text.
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_damage"), LanguageManager.get_key("skill_dialog_over_time", (object) (attributes.damage.value / 2f).ToString()), SkillDescriptionParameter.ParameterType.Negative, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_aura_radius"), this.range.ToString(), SkillDescriptionParameter.ParameterType.Netural, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_ally_warning"), string.Empty, SkillDescriptionParameter.ParameterType.Negative, false)
      };
  }
}
