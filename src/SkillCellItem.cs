/*
 * Clickable skill icon cell. init stores the skill, unit transform and level, binds the object's
 * own button and sets the icon at width 72; a click opens SkillInfoDialog with those three values.
 */
using System.Collections;

public class SkillCellItem : BaseGuiElement 
{
	public UnityEngine.GameObject plus;
	public IconInstaller icon;
	
	SkillBase skill;
	UnityEngine.Transform unit;
	int level;
	
	public void init(SkillBase skill, UnityEngine.Transform unit, int level = 0)
	{
		this.skill = skill;
		this.unit = unit;
		this.level = level;
		
		UIButtonMessage btn = GetComponent<UIButtonMessage>();
		setup_button(btn, "on_click");
		
		string icon_path = skill.base_class.get_param<string>("_icon");
		icon.reliativeWidth = 72;
		icon.depth = 1;
		icon.SetupIcon(icon_path, Config.gui_manager.icons_atlas);
		// Any level above the default 0 draws the icon half transparent.
		if(level > 0)
		{
			icon.alpha = 0.5f;
		}
	}
	
	void on_click()
	{
		Hashtable d = new Hashtable();
		d.Add("skill", skill);
		d.Add("unit", unit);
		d.Add("level", level);
		GenericBaseDialog<SkillInfoDialog>.show_dialog(d);
	}
}
