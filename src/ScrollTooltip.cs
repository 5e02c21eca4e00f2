/*
 * Tooltip variant for scrolls: it shows name, description and up to param_keys.Length parameter
 * rows from SkillHelper.get_scroll_help, then sizes the background to fit. show_tooltip registers
 * itself as the shared instance, fills content, and fades the panel in from 0 over 0.3 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;

public class ScrollTooltip : Tooltip
{
	public UILabel description;
	public UILabel[] param_keys;
	public UILabel[] param_values;

	Color init_color = "00FFF4".FromHexColor();
	
	protected override void show_tooltip(TooltipTarget target)
	{
		_instance = this;
		_target = target;
		init_content(target.content as Baseclass);
		panel.alpha = 0f;
		gameObject.SetActive(true);
		
		// Stopping any running alpha tween on the panel lets the new fade start cleanly from 0.
		HOTween.Kill(panel);
		HOTween.To(panel, 0.3f, "alpha", 1f);
	}

	void init_content(Baseclass scroll)
	{
		// Reset every value label to the default colour so a per-row colour from the previous
		// scroll does not linger.
		foreach(UILabel l in param_values)
		{
			l.color = init_color;
		}
		
		text.text = scroll.name;
		description.text = scroll.description;
		int bkg_width = 361;
		// Fixed 361 width; height starts as both label heights plus 53 padding.
		int bkg_height = description.height + text.height + 53;
		
		// parameters
		List<Hashtable> scroll_help = SkillHelper.get_scroll_help(scroll);
		for(int i = 0; i < param_keys.Length; i++)
		{
			if(i < scroll_help.Count)
			{
				param_keys[i].gameObject.SetActive(true);
				param_values[i].gameObject.SetActive(true);
				
				Hashtable param_item = scroll_help[i];
				param_keys[i].text = param_item["title"].ToString();
				param_values[i].text = param_item["value"].ToString();
				
				if(param_item.ContainsKey("color"))
				{
					param_values[i].color = (Color)param_item["color"];
				}
				else
				{
					param_values[i].color = init_color;
				}
			}
			else
			{
				param_keys[i].gameObject.SetActive(false);
				param_values[i].gameObject.SetActive(false);
			}
		}
		
		// расширяем снизу под параметры
		if(scroll_help.Count > 0)
		{
			// Each help entry adds 20 units, e.g. 3 entries make the box 60 taller.
			bkg_height += 20 * scroll_help.Count;
		}

		background.width = bkg_width;
		background.height = bkg_height;
	}

	protected override TooltipType TooltipType
	{
		get
		{
			return TooltipType.ScrollDescription;
		}
	}
}
