/*
 * Scales a damage bonus by the number of units that share the caster's tag and player, caps it at
 * 45, and writes it into the main effect before base processing.
 */
using System.Collections.Generic;
using UnityEngine;

public class GroupAttackSystem : GroupAttackSystemBase
{
	/// <summary>
	/// Unscaled value kept from init; process_skill overwrites _main_effect.value, so scaling that
	/// field instead would compound on each call.
	/// </summary>
	private float main_value;

	public override void init()
	{
		base.init();
		main_value = _main_effect.value;
	}

	protected override bool process_skill(object param)
	{
		// With main_value 5, four units give 20, zero units count as one and give 5, and twelve
		// give 60, which is then clamped to 45.
		float num = main_value * (float)((Config.object_manager.get_unit_count(caster_object.base_class.tag, caster_object.player) != 0) ? Config.object_manager.get_unit_count(caster_object.base_class.tag, caster_object.player) : 1);
		if (num > 45f)
		{
			num = 45f;
		}
		_main_effect.value = num;
		return base.process_skill(param);
	}

	public override List<SkillDescriptionParameter> get_skill_description()
	{
		return new List<SkillDescriptionParameter>
		{
			new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_damage_increase"), string.Empty, SkillDescriptionParameter.ParameterType.Positive),
			new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_bonus_damage"), "+" + _main_effect.value + "%", SkillDescriptionParameter.ParameterType.Positive),
			new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_max_bonus"), "+" + 45 + "%", SkillDescriptionParameter.ParameterType.Positive)
		};
	}
}
