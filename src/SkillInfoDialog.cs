/*
 * Shows a skill's icon, name, description and parameter rows in a full-screen dialog, optionally
 * next to a 3D unit model supplied by the caller. init_dialog reads "skill", "unit" and "level"
 * from the parameter table and fills the labels. show then activates the unit and ties its
 * visibility to the dialog's on_active and on_hide events. How the unit ends depends on the exit
 * path: the close button removes it from the 3D GUI manager and destroys it, the back button sets
 * is_return so OnDestroy leaves it alive, and any other destruction destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillInfoDialog : GenericBaseDialog<SkillInfoDialog>
{
    public static string get_prefab_path()
    {
        return "Dialogs/SkillInfoDialog";
    }

    public UIButtonMessage  close_btn;
    public UIButtonMessage  back_btn;
    public UILabel          title;
    public IconInstaller    icon;
    public UILabel          skill_description;
    public UILabel          skill_name;
    public UILabel          label_back;
    public Transform[]      parameters;
    public UILabel          upgrade_on_lvl;
    SkillBase               skill;
    Transform               unit;
    /// <summary>
    /// Set only by on_back; while true, OnDestroy does not destroy the unit model.
    /// </summary>
    bool                    is_return;

    public override void Start()
    {
        base.Start();
        setup_button(close_btn, "close_dialog");
        setup_button(back_btn,  "on_back");
        title.text      = LanguageManager.get_key("skill_dialog_title");
        label_back.text = LanguageManager.get_key("back");
    }

    public override void show()
    {
        // Only when a unit model was passed in: it is shown idle now, re-shown with the idle clip
        // whenever the dialog becomes active, and hidden when the dialog hides.
        if(unit != null)
        {
            if(!unit.gameObject.activeSelf)
                unit.gameObject.SetActive(true);
            unit.GetComponent<UnitAnimation>().play_idle();
            on_active += (BaseDialog dlg) =>
            {
                unit.gameObject.SetActive(true);
                unit.animation.Play("idle");
            };
            on_hide += (BaseDialog dlg) =>
            {
                unit.gameObject.SetActive(false);
            };
        }
    }

    public override void init_dialog(Hashtable param)
    {
        // The as-casts yield null for a missing or mistyped entry; unit may be null and is checked
        // later, but skill is used at once, so it must be supplied.
        skill           = param["skill"] as SkillBase;
        unit            = param["unit"] as Transform;
        string icon_url = skill.base_class.get_param<string>("_icon");
        icon.reliativeWidth = 72;
        icon.depth          = 1;
        icon.SetupIcon(icon_url, Config.gui_manager.icons_atlas);
        skill_description.text  = skill.base_class.description;
        skill_name.text         = skill.base_class.name;
        // "level" must hold a boxed int, because the unboxing cast throws on any other type.
        int lvl                 = (int)param["level"];
        // A positive level shows the unlock label; for example, level 5 passes "5" to the
        // "skill_dialog_unlock" key. Zero or less hides it.
        if(lvl > 0)
        {
            upgrade_on_lvl.gameObject.SetActive(true);
            upgrade_on_lvl.text = LanguageManager.get_key("skill_dialog_unlock", param["level"].ToString());
        }else
            upgrade_on_lvl.cachedGameObject.SetActive(false);
        // Each description entry takes the next free row in parameters, in list order.
        List<SkillDescriptionParameter> reward  = skill.get_skill_description();
        for(int i = 0; i< reward.Count; i++)
            setup_param(reward[i].name, reward[i].value);
    }

    /// <summary>
    /// Fills the first inactive row, activates it and stops, so an already active row counts as
    /// used; with three rows and four entries, the fourth pair is dropped.
    /// </summary>
    void setup_param(string key, string value)
    {
        foreach(Transform param in parameters)
        {
            if(param.gameObject.activeSelf)
                continue;
            
            param.gameObject.SetActive(true);
            // Each row needs children named "param_key_1" and "param_value_1" that carry a
            // UILabel.
            UILabel key_label       = param.Find("param_key_1").GetComponent<UILabel>();
            UILabel value_label     = param.Find("param_value_1").GetComponent<UILabel>();
            key_label.text          = key;
            value_label.text        = value;
            break;
        }
    }

    void on_back()
    {
        is_return = true;
        close();
    }

    /// <summary>
    /// Removes the unit from the 3D GUI manager before destroying it, then closes every dialog via
    /// close_all, not just this one.
    /// </summary>
    public void close_dialog()
    {
        if(unit != null)
        {
            Config.gui_3d_manager.remove_object(unit);
            Destroy(unit.gameObject);
        }
        close_all();
    }

    void OnDestroy()
    {
        if(unit != null && !is_return)
        {
            Destroy(unit.gameObject);
        }
    }

    public override bool IsFullScreen
    {
        get
        {
            return true;
        }
    }
}
