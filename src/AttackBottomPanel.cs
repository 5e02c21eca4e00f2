/*
 * Shows the bottom panel's skill button only while an attack can still be prepared, and opens the
 * skill dialog when the button is pressed.
 */
using UnityEngine;
using System.Collections;
 
public class AttackBottomPanel : BaseGuiElement
{
    public UIButtonMessage select_skills;

    public override void Start()
    {
        setup_button(select_skills, "on_select_skills", LanguageManager.get_key("select_skills"), "text");
    }

    public void refresh()
    {
        int units_with_skills = 0;
        foreach (var unit in ItemsManager.all_units())
        {
            if (UpgradesManager.unit_has_any_skill(unit) && unit.count > 0)
                ++units_with_skills;
        }
        // The button is hidden after the attack ends or starts, in friend view, or when no skill
        // exists or no unit with a skill has a count above zero.
        select_skills.gameObject.SetActive(!Config.current_user.attack_ended && Config.mode != StageMode.MODE_FRIEND_VIEW &&
            !Config.current_user.attacking && UpgradesManager.has_any_skill() && units_with_skills > 0);
    }

    void on_select_skills()
    {
        Hashtable res = new Hashtable();
        res["units"] = UnitsCapacityManager.get_available_units().ToArray();
        // lifetime is sent only while view_time is within player_view_time.
        if (Config.current_user.view_time <= SharedConfig.player_view_time)
            res["lifetime"] = (int)Config.current_user.view_time;
        GenericBaseDialog<SelectSkillsDialog>.show_dialog(res);
    }
}
