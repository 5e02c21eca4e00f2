/*
 * Card for one selectable skill. init fills the icon, the name with line breaks turned into
 * spaces, the trimmed description and a stats line, and binds the select button to report this
 * card's index through on_selected. IsEnabled toggles the button and dims the panel to 0.75 alpha
 * when off; IsSelected cross-fades the plain and highlighted backgrounds, playing tweens only on a
 * real change.
 */
using UnityEngine;
using System.Collections.Generic;

public class SelectSkillDialogSkillItem : BaseGuiElement 
{
	public UISprite icon;
	public UIButtonMessage select_btn;
	public UISprite bg;
	public UISprite bg_light;
	public OnSkillSelected on_selected;
	
	public UILabel description;
	public UILabel name;
	public UILabel stats;
	public UIPanel panel;
	
	public TweenAlpha bg_fade;
	public TweenAlpha bg_light_fade;
	
	[HideInInspector]
	public int index = 0;
	
	bool is_enabled = false;
	bool is_selected = false;

	SkillBase skill;
	
	public void init(SkillBase skill, int index)
	{
		this.skill = skill;
		icon.spriteName = skill.base_class.get_param<string>("_icon");
		name.text = skill.base_class.name.Replace('\n', ' ');
		description.text = skill.base_class.description.Trim();
		this.index = index;
		init_stats();
		setup_button(select_btn,"on_select");
	}

	void init_stats()
	{
		string stats_text = string.Empty;
		// Builds one line from the non-hidden description parameters. Example: name "Damage",
		// value "50", prefix "[FF0000]" gives "Damage [FF0000]50[FFFFFF]"; the trailing tag
		// switches the colour back to white.
		List<SkillDescriptionParameter> sdp = skill.get_skill_description();
		foreach(var skill_desc_item in sdp)
		{
			if(!skill_desc_item.hide)
			{
				// The separator goes in only once something has been written, so the first visible
				// entry has no leading comma.
				if(stats_text != string.Empty)
				{
					stats_text += ", ";
				}
				
				if(!string.IsNullOrEmpty(skill_desc_item.value))
				{
					stats_text += skill_desc_item.name + " " + skill_desc_item.color_prefix 
						+ skill_desc_item.value + @"[FFFFFF]";
				}
				else
				{
					// Without a value the whole name takes the colour prefix.
					stats_text += skill_desc_item.color_prefix + skill_desc_item.name + @"[FFFFFF]";
				}
			}
		}
		stats.text = stats_text;
	}

	public bool IsEnabled
	{
		get
		{
			return is_enabled;
		}
		set
		{
			is_enabled = value;
			select_btn.enabled = is_enabled;
			if(is_enabled)
			{
				panel.alpha = 1f;
			}
			else
			{
				panel.alpha = 0.75f;
			}
		}
	}
	
	public bool IsSelected
	{
		get
		{
			return is_selected;
		}
		set
		{
			if(is_selected != value)
			{
				if(value)
				{
					bg_fade.PlayReverse();
					bg_light_fade.PlayForward();
				}
				else
				{
					bg_fade.PlayForward();
					bg_light_fade.PlayReverse();
				}
			}
			is_selected = value;
		}
	}

	void on_select()
	{
		if(on_selected != null)
		{
			on_selected(index);
		}
	}
}
