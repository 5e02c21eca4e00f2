/*
 * Shows a four-step special quest with a checkmark per step and buttons that open the social API's
 * invite window and group page, or post a status. Start reads quest, which only init_dialog sets,
 * to fill the title and description, and then calls refresh. Update polls group membership every
 * 10 seconds and reports an "od_group" quest event while the user is in the group. refresh closes
 * the dialog once the quest is finished; otherwise it marks the completed steps and enables the
 * reward button only when the reward can be claimed.
 */
using System.Collections;
using socialapi;
using UnityEngine;

public class SpecialQuestDialog : GenericBaseDialog<SpecialQuestDialog>
{
    public static string get_prefab_path()
    {
        return "Dialogs/SpecialQuestDialog";
    }

    public UILabel title;
    public UILabel description_label;
    public UILabel like_label;
    public UILabel counter_label;
    public UIButtonMessage  close_btn;
    public UIButtonMessage  complete_btn;
    public UIButtonMessage  step1_btn;
    public UIButtonMessage  step2_btn;
    public UIButtonMessage  step3_btn;
    public UIButtonMessage  step4_btn;
    public UISprite[]       ckeckers;
    QuestBase               quest;
    /// <summary>
    /// Starts at 0, so the first Update queries membership at once; it then counts down in seconds
    /// by Time.deltaTime.
    /// </summary>
    float                   _update_timer;

    public override void Start()
    {
        setup_button(close_btn,     "close");
        // Step 1 has no handler and is disabled below; it only shows its text.
        setup_button(step1_btn,     string.Empty,   LanguageManager.get_key("special_quest_task1"),         "text");
        setup_button(step2_btn,     "on_invite",    LanguageManager.get_key("special_quest_task2"),         "text");
        setup_button(step3_btn,     "on_group",     LanguageManager.get_key("special_quest_task3"),         "text");
        setup_button(step4_btn,     "on_status",    LanguageManager.get_key("special_quest_task4"),         "text");
        like_label.text     = LanguageManager.get_key("special_quest_task5");
        
        disable_button(step1_btn, "Background");
        title.text              = LanguageManager.get_key(quest.base_class.name);
        description_label.text  = LanguageManager.get_key(quest.base_class.description);
        refresh();
    }

    public void Update()
    {
        if(_update_timer <= 0)
        {
            DORDAVIOSocApi.api.userInGroup(on_group_result, DORDAVIOSocApi.network_user_id, SharedConfig.group_id.ToString());
            // Resets the wait to 10 seconds; at 60 frames per second that is about 600 frames
            // between queries.
            _update_timer = 10;
        }else
            _update_timer -= Time.deltaTime;
    }

    void on_group_result(bool result)
    {
        // The membership answer can arrive after the dialog closed, and the _closed check drops it
        // then.
        if(_closed)
            return;
        if(result)
            QuestManager.add_event("od_group", string.Empty, 1, 0, "add");
    }

    void on_status()
    {
        // The status text is the localized "od_status_text" followed by a space and
        // SharedConfig.app_url.
        DORDAVIOSocApi.api.setStatus(LanguageManager.get_key("od_status_text") + " " + SharedConfig.app_url);
    }

    void on_invite()
    {
        DORDAVIOSocApi.api.showInviteWindow();
    }

    void on_group()
    {
        DORDAVIOSocApi.go_group();
    }

    public override void refresh()
    {
        if(quest.finished)
        {
            close();
            return;
        }
        // Counter 1 drives step2_btn, checker 1 and the counter label; with 2 of a goal of 5 the
        // label reads "2/5", and at 5 the label hides and the step is ticked.
        if(quest.get_counter(1) >= quest.get_goal_counter(1))
        {
            disable_button(step2_btn, "Background");
            ckeckers[1].enabled          = true;
            counter_label.enabled   = false;
        }else
        {
            counter_label.enabled   = true;
            counter_label.text      = quest.get_counter(1) + "/" + quest.get_goal_counter(1);
            ckeckers[1].enabled          = false;
        }
        if(quest.get_counter(2) >= quest.get_goal_counter(2))
        {
            disable_button(step3_btn, "Background");
            ckeckers[2].enabled          = true;
        }else
            ckeckers[2].enabled          = false;
        if(quest.get_counter(3) >= quest.get_goal_counter(3))
        {
            disable_button(step4_btn, "Background");
            ckeckers[3].enabled          = true;
        }else
            ckeckers[3].enabled          = false;
        // Counter 4 has a checker but no button, matching like_label's task.
        if(quest.get_counter(4) >= quest.get_goal_counter(4))
        {
            ckeckers[4].enabled          = true;
        }else
            ckeckers[4].enabled          = false;
        if(quest.can_get_reward)
            enable_button(complete_btn, "Background");
        else
            disable_button(complete_btn, "Background");
    }

    public override void init_dialog(Hashtable param)
    {
        // The quest comes from IFrameQuestBase's class id rather than from param.
        quest               = QuestManager.QuestById(IFrameQuestBase._base_class.class_id);
        // Only the "gold" entry of the computed drop is shown, inside the reward button text.
        Hashtable reward    = Config.reward_manager.get_drop("complete", quest.base_class.rewards, 1);
        setup_button(complete_btn, "on_get_reward",     LanguageManager.get_key("special_quest_get_reward", reward["gold"]),  "text");
    }

    void on_get_reward()
    {
        // All dialogs close before the claim, and can_get_reward is checked again at click time.
        Config.gui_manager.close_all_dialogs();
        if(quest.can_get_reward)
            quest.get_reward();
    }
}
