/*
 * Lets the player choose one active skill for each owned unit type and sends the changed choices
 * as a single queued command. init_dialog collects the unit classes from ItemsManager.all_units
 * that have a skill and a positive count, then builds one item per class in a numerically sorted
 * grid and selects the first. Selecting a unit fades out the shared skill_items slots and refills
 * them from that unit's "_skills" table once the fade has run. Clicking a slot moves the selection
 * and copies its icon onto the unit item. When a "lifetime" parameter is given, Update counts down
 * and closes the dialog when the time runs out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SelectSkillsDialog : GenericBaseDialog<SelectSkillsDialog>
{
    public UIGrid grid;
    /// <summary>
    /// A fixed pool of slots, reused for whichever unit is selected. init_skills_for_item fills it
    /// by position in the sorted skill list, so it needs at least as many entries as a unit has
    /// skills.
    /// </summary>
    public SelectSkillDialogSkillItem[] skill_items;
    public UIButtonMessage close_btn;

    public UIButtonMessage accept;
    
    public UILabel title;
    public UIPanel skills_panel;
    public TweenAlpha skills_fade;

    public ButtonsScroller scroller;

    public UILabel time;

    public TweenColor timer_blinking;
    public UILabel countdown_label;
    public UISprite clock;

    private List<SelectSkillDialogItem> items;
    /// <summary>
    /// The unit whose skills are shown in the slots. It stays null until OnUnitSelected runs, which
    /// init_unit_items does only when the list is not empty.
    /// </summary>
    private SelectSkillDialogItem selected_unit_item;
    /// <summary>
    /// The level (upgrade level plus one) used when the slots were last built. refresh compares it
    /// with the current level to decide whether to rebuild.
    /// </summary>
    private int unit_level;
    /// <summary>
    /// The deadline in whole seconds of Time.realtimeSinceStartup. Because it uses real time, time
    /// scaling does not stretch the countdown.
    /// </summary>
    private int close_time;

    public float skills_fade_time = 0.5f;
    public static string get_prefab_path()
    {
        return "Dialogs/SelectSkillsDialog";
    }

    private string unit_item_prefab_path { get { return "UIItems/SelectSkillDialogItem"; } }
    public override void init_dialog(Hashtable param)
    {
        // Keeps the tween length equal to skills_fade_time, so the delay computed in
        // OnUnitSelected matches the actual fade.
        skills_fade.duration = skills_fade_time;
        List<Baseclass> unit_classes = new List<Baseclass>();
        foreach (UserItem i in ItemsManager.all_units())
        {
            if (UpgradesManager.unit_has_any_skill(i) && i.count > 0)
                unit_classes.Add(i.baseclass);
        }

        init_unit_items(unit_classes);

        if (param.ContainsKey("lifetime"))
        {
            // Both values are truncated to whole seconds. For example, a start at 100.7 s with a
            // lifetime of 30 gives 130.
            close_time = (int)Time.realtimeSinceStartup + (int)param["lifetime"];
            countdown_label.text = LanguageManager.get_key("select_skill_dialog_countdown");
        }
        else
        {
            // Hiding the time label also turns the countdown off, because is_countdown_active
            // reads that label's active state.
            time.gameObject.SetActive(false);
            countdown_label.gameObject.SetActive(false);
            clock.gameObject.SetActive(false);
        }


        setup_button(close_btn, "close");
        setup_button(accept, "on_accept_skill_changes", LanguageManager.get_key("select_skill_dialog_ready"), "label");

        title.text = LanguageManager.get_key("select_skill_dialog_title");
    }

    private void init_unit_items(List<Baseclass> units)
    {
        items = new List<SelectSkillDialogItem>();
        GameObject prefab = ResourcesManager.GetPrefab(unit_item_prefab_path) as GameObject;
        foreach (Baseclass u in units)
        {
            GameObject go = NGUITools.AddChild(grid.gameObject, prefab);
            
            // The name is set to the unit's _sort_id so that the Numeric sorting below orders the
            // items by that number, with "3" before "12".
            go.name = u.get_param<int>("_sort_id").ToString();

            SelectSkillDialogItem it = go.GetComponent<SelectSkillDialogItem>();
            it.Init(u);
            items.Add(it);
            it.on_selected += OnUnitSelected;

        }
        grid.sorting = UIGrid.Sorting.Numeric;
        grid.Reposition();

        if (items.Count > 0)
        {
            // Runs before the Invoke below. OnUnitSelected calls CancelInvoke, which would
            // otherwise drop the pending refresh_scroller.
            OnUnitSelected(items[0]);
        }
        Invoke("refresh_scroller", 0.1f);
    }

    private void on_accept_skill_changes()
    {
        Hashtable data = new Hashtable();

        // Only units whose skill index changed are sent; data maps each UnitUpgradeId to its new
        // index.
        foreach (SelectSkillDialogItem item in items)
        {
            if (item.IsSkillIndexChanged)
            {
                data[item.UnitUpgradeId] = item.SelectedSkillIndex;
                StatisticsManager.track_user_selected_skill(item.UnitBaseclass, item.SelectedSkillIndex);
            }

        }
        // No command is queued when nothing changed, but the dialog closes either way.
        if (data.Count > 0)
        {
            Config.request_queue.add_queued_command("update_selected_skills",
                                                    new Hashtable { { "upgrades", data } },
                                                    null, null);
        }
        close();
    }


    /// <summary>
    /// Refreshes every unit item. It rebuilds the slots only when the selected unit's level differs
    /// from the level they were built with, so it relies on a unit being selected.
    /// </summary>
    public override void refresh()
    {
        
        foreach (SelectSkillDialogItem it in items)
        {
            it.refresh();
        }
        if (is_selected_unit_level_changed)
        {
            init_skills_for_item();
        }
    }
    bool is_selected_unit_level_changed { get { var upgrade = UpgradesManager.get_upgrade(selected_unit_item.UnitUpgradeId, 0);
            // A missing upgrade record counts as level 1. An upgrade at level 2 gives 3.
            int level = upgrade != null ? upgrade.level + 1 : 1;
            return !(level == unit_level);
        } }
    public override bool IsFullScreen
    {
        get
        {
            return true;
        }
    }

    

    private void OnUnitSelected(SelectSkillDialogItem item)
    {
        // Picking the item that is already selected does nothing, so the fade does not restart.
        if (selected_unit_item != item)
        {
            if(selected_unit_item != null)
                selected_unit_item.IsSelected = false;
            selected_unit_item = item;
            selected_unit_item.IsSelected = true;
            skills_fade.PlayReverse();
            // CancelInvoke with no arguments cancels every pending Invoke on this component. A
            // quick second selection therefore drops the earlier rebuild, so only the last one
            // runs.
            CancelInvoke();
            // The delay scales with the panel's remaining opacity. A fully visible panel with a
            // 0.5 s fade waits 0.6 s; an already transparent one waits 0.1 s.
            Invoke("init_skills_for_item", (skills_panel.alpha * skills_fade_time) + 0.1f);

        }

    }

    private void init_skills_for_item()
    {
        //item exists
        SelectSkillDialogItem item = selected_unit_item;
        //его база найдена
        Baseclass unit_base = item.UnitBaseclass;

        //сами скилы отсортированы+
        
        Hashtable skills = unit_base.get_param<Hashtable>("_skills");
        // Skills are keyed by their unlock level, so the slots fill in ascending level order. If
        // two skills share a level, only the last one read is kept.
        SortedDictionary<int, string> sorted_skills = new SortedDictionary<int, string>();
        foreach (DictionaryEntry de in skills)
        {
            sorted_skills[(int)de.Value] = de.Key.ToString();
        }

        int index = 0;
        
       
        
        int skill_index = item.SelectedSkillIndex;
        var upgrade = UpgradesManager.get_upgrade(unit_base.upgrade_id, 0);
        // Stored so that is_selected_unit_level_changed can later detect an upgrade.
        unit_level = upgrade != null ? upgrade.level + 1 : 1;
        foreach (var kvp in sorted_skills)
        {
            //скил найден
            SkillBase skill = ObjectBase.class_baseclass_from_name(kvp.Value).get_new_class_instance() as SkillBase;
            // unit_level - 1 is the raw upgrade level, or 0 when there is no upgrade record.
            skill.set_fake_attributes(unit_base, unit_level - 1);
            int level = kvp.Key;
            
            SelectSkillDialogSkillItem skill_item = skill_items[index];
            // его открыли
            skill_item.init(skill, index);
            //повесили на него селект
            skill_item.on_selected -= on_skill_selected;
            // Removing the handler before adding it keeps exactly one subscription, even though
            // the same slots are reused for every unit.
            skill_item.on_selected += on_skill_selected;
            // With unit_level 3, skills keyed 1 to 3 are enabled and higher ones are locked.
            skill_item.IsEnabled = kvp.Key <= unit_level/*we have enough level*/;
            //выставили котрый скил селектед на котором показали
            skill_item.IsSelected = skill_item.IsEnabled && index == selected_unit_item.SelectedSkillIndex;
            
            // проитерировались
            index++;
        }

        // Fades the panel back in only after every slot has been filled.
        skills_fade.PlayForward();
        
    }

    private void refresh_scroller()
    {

        scroller.refresh();
    }
    private void on_skill_selected(int skill_index)
    {
        if (selected_unit_item.SelectedSkillIndex != skill_index)
        {
            // Clears the old slot, marks the new one, stores the index and copies the slot's icon
            // onto the unit item.
            skill_items[selected_unit_item.SelectedSkillIndex].IsSelected = false;
            skill_items[skill_index].IsSelected = true;
            selected_unit_item.SelectedSkillIndex = skill_index;
            selected_unit_item.skill_icon.spriteName = skill_items[skill_index].icon.spriteName;
        }

    }


    private void Update()
    {
        if (is_countdown_active)
        {
            // Closes only after the current whole second passes close_time. At exactly close_time
            // the label still shows 0.
            if (close_time < (int)Time.realtimeSinceStartup)
                close();
            else
            {
                time.text = LanguageManager.get_key("seconds_medium", new object[] { close_time - (int)Time.realtimeSinceStartup });
                // Blinking starts once 10 seconds or fewer remain. Checking enabled keeps the
                // tween from restarting every frame.
                if ((close_time - (int)Time.realtimeSinceStartup) <= 10 && timer_blinking.enabled != true)
                {
                    timer_blinking.PlayForward();
                }
            }
        }
    }
    bool is_countdown_active { get { return time.gameObject.activeSelf; } }
}
