/*
 * One unit row in a skill-selection dialog. Init sets the unit icon and select button, then shows
 * the currently chosen skill icon only if the unit's upgrade level unlocks at least one entry of
 * its "_skills" table (skill class name to required level). Skills are ordered by required level
 * and the selected index counts slots in that order. db_skill_index keeps the index read from
 * UpgradesManager so IsSkillIndexChanged reports whether SelectedSkillIndex was later set
 * differently; on_select passes this row to on_selected, and IsSelected cross-fades the
 * backgrounds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelectSkillDialogItem : BaseGuiElement
{
	public UISprite unit_icon;
	public UISprite skill_icon;
	public UISprite skill_bg;
	public UIButtonMessage select_btn;
	public OnUnitSelected on_selected;
	public UISprite bg;
	public UISprite bg_light;
	
	public TweenAlpha bg_light_fade;
	public TweenAlpha bg_fade;
	
	Baseclass unit;
	int selected_skill_index = 0;
	int db_skill_index = 0;
	bool is_selected = false;

	public void Init(Baseclass unit)
	{
		this.unit = unit;
		unit_icon.spriteName = unit.shop_icon;
		// Free aspect plus MakePixelPerfect gives the sprite's native size, then width-based
		// aspect at 178 wide scales height to match.
		unit_icon.keepAspectRatio = UIWidget.AspectRatioSource.Free;
		unit_icon.MakePixelPerfect();
		unit_icon.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
		unit_icon.dimension = new Vector2(178f, 0f);
		setup_button(select_btn,"on_select");
		try_init_selected_skill_icon();
	}
	
	void try_init_selected_skill_icon()
	{
		if(has_any_opened_skill)
		{
			skill_bg.gameObject.SetActive(true);
			skill_icon.gameObject.SetActive(true);
			display_selected_skill();
		}
		else
		{
			skill_bg.gameObject.SetActive(false);
			skill_icon.gameObject.SetActive(false);
		}
	}
	
	void display_selected_skill()
	{
		GameObject obj = ResourcesManager.GetPrefab("UIItems/SelectSkillDialogSkillItem") as GameObject;
	
		Hashtable skills = unit.get_param<Hashtable>("_skills");
		
		// Keyed by required level so iteration runs from the lowest level up; two skills with the
		// same level collapse into the last one written.
		SortedDictionary<int, string> skill_ids_by_levels = new SortedDictionary<int, string>();
		foreach(DictionaryEntry item in skills)
		{
			skill_ids_by_levels[(int)item.Value] = item.Key.ToString();
		}
		
		int skill_slot_ind = -1;
		// Both indices are set together so a freshly shown row reports no change.
		db_skill_index = selected_skill_index = UpgradesManager.get_selected_skill_index(unit.upgrade_id);
		foreach(KeyValuePair<int, string> item in skill_ids_by_levels)
		{
			skill_slot_ind++;
			if(skill_slot_ind == selected_skill_index)
			{
				// A skill instance is created only to read its "_icon" parameter.
				SkillBase skill = ObjectBase.class_baseclass_from_name(item.Value).get_new_class_instance() as SkillBase;
				
				skill_icon.spriteName = skill.base_class.get_param<string>("_icon");
				break;
			}
		}
	}
	
	public bool IsSkillIndexChanged
	{
		get
		{
			return db_skill_index != selected_skill_index;
		}
	}

	public int SelectedSkillIndex
	{
		get
		{
			return selected_skill_index;
		}
		set
		{
			selected_skill_index = value;
		}
	}
	
	public int UnitUpgradeId
	{
		get
		{
			return unit.upgrade_id;
		}
	}
	
	bool is_skill_icon_inited
	{
		get
		{
			return skill_icon.gameObject.activeSelf;
		}
	}
	
	/// <summary>
	/// Retries only while the skill icon is hidden, so a skill unlocked after Init appears; once
	/// shown the icon is not redrawn here.
	/// </summary>
	public void refresh()
	{
		if(!is_skill_icon_inited)
		{
			try_init_selected_skill_icon();	
		}
	}
	
	void on_select()
	{
		if(on_selected != null)
		{
			on_selected(this);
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
			// Tweens play only on an actual change, so repeated assignments do not replay the
			// fade.
			if(is_selected != value)
			{
				if(value)
				{
					bg_light_fade.PlayForward();
					bg_fade.PlayReverse();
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
	
	public Baseclass UnitBaseclass
	{
		get
		{
			return unit;
		}
	}
	
	bool has_any_opened_skill
	{
		get
		{
			Hashtable skills = unit.get_param<Hashtable>("_skills");
			UserUpgrade upgrade = UpgradesManager.get_upgrade(unit.upgrade_id);
			// A missing upgrade counts as level 1 and a stored level is offset by one: stored
			// level 2 means level 3, unlocking any skill requiring 3 or less.
			int user_unit_level = upgrade != null ? (int)upgrade.level + 1 : 1;
			foreach(int item in skills.Values)
			{
				if(user_unit_level >= item)
				{
					return true;	
				}
			}
			return false;
		}
	}
}
