/*
 * Applies the skill's effects to the caster when processed, and describes the main effect's value
 * and cap as negative percentage rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class BlockingRockets : BlockingRocketsBase
{
	protected override bool process_skill(object param)
	{
		ObjectBase caster_object = param as ObjectBase;
		add_effects(caster_object);
		return false;
	}

	public override List<SkillDescriptionParameter> get_skill_description()
	{
		// Mathf.Abs drops the sign, so a value of -15 shows as 15% while the Negative type marks
		// it.
		return new List<SkillDescriptionParameter>
		{
			new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_stack_attack_rate"), Mathf.Abs(_main_effect.value) + "%", SkillDescriptionParameter.ParameterType.Negative),
			new SkillDescriptionParameter(LanguageManager.get_key("skill_effect_stack_max_cap"), Mathf.Abs((float)_main_effect.raw_data["cap"]) + "%", SkillDescriptionParameter.ParameterType.Negative)
		};
	}
}
