/*
 * Lets the skill fire only while the caster is at or below half its maximum hitpoints, shows a
 * cloud when it fires, and appends a duration row to the description.
 */
using System.Collections.Generic;
using UnityEngine;

public class EmergencyResponseSystem : EmergencyResponseSystemBase
{
	public override bool use_skill(bool force = false)
	{
		// With max_hitpoints 200 it fires at 100 or less; at 101 it returns false and the base is
		// never called.
		if (caster_object.attributes.hitpoints <= caster_object.attributes.max_hitpoints.value / 2f)
		{
			spawn_chemist_cloud();
			return base.use_skill(force);
		}
		return false;
	}

	public override List<SkillDescriptionParameter> get_skill_description()
	{
		List<SkillDescriptionParameter> list = base.get_skill_description();
		list.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_duration"), LanguageManager.get_key("seconds_medium", _main_effect.duration), SkillDescriptionParameter.ParameterType.Netural));
		return list;
	}

	private void spawn_chemist_cloud()
	{
		AutoDestroyEffect obj = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Skills/ChemistSkillCloud", 3f);
		Vector3 position = caster_object.object_transform.position;
		position.y = 3f;
		((Component)obj).transform.position = position;
	}
}
