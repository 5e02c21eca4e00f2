using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Tooltip rows for a scroll: {title, value[, color]} each. Row 0 is the scroll's duration, then
/// one row per visible parameter of the scroll's skill, coloured when the effect is good or bad.
/// </summary>
public static class SkillHelper
{
	public static List<Hashtable> get_scroll_help(Baseclass scroll)
	{
		List<Hashtable> result = new List<Hashtable>();
		if (scroll == null)
		{
			return result;
		}

		float duration = to_float(scroll.get_param<object>("_duration"));
		result.Add(new Hashtable
		{
			{"title", LanguageManager.get_key("skill_dialog_duration")},
			{"value", duration > 1f
				? LanguageManager.get_key("skill_dialog_in_time", duration)
				: LanguageManager.get_key("skill_dialog_duration_instant")}
		});

		object skill_id = scroll.get_param<object>("_skill");
		Baseclass skill_class = skill_id != null ? SkillsList.get_by_id(Convert.ToInt32(skill_id)) : null;
		SkillBase skill = skill_class != null ? skill_class.get_new_class_instance() as SkillBase : null;
		if (skill == null)
		{
			return result;
		}

		foreach (SkillDescriptionParameter param in skill.get_skill_description())
		{
			if (param.hide)
			{
				continue;
			}
			Hashtable row = new Hashtable { {"title", param.name}, {"value", param.value} };
			if (param.type != SkillDescriptionParameter.ParameterType.Netural)
			{
				row["color"] = param.color_prefix.Trim('[', ']').FromHexColor();
			}
			result.Add(row);
		}
		return result;
	}

	private static float to_float(object value)
	{
		return value == null ? 0f : Convert.ToSingle(value);
	}
}
