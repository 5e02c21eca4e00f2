/*
 * Shows one quest with its description, progress counter, reward icons and a button that starts
 * the quest's help. init_dialog fills the texts and rewards from the quest parameter. Start wires
 * the buttons and calls refresh, which closes the dialog once the quest is completed. In
 * development builds a skip button completes every goal at once.
 */
using System.Collections;
using UnityEngine;

public class QuestDialog : GenericBaseDialog<QuestDialog>
{
    public UILabel task_label;
    public UILabel description_label;

    public UILabel new_quest_label;
    public UILabel reward_label;

    public UILabel counter_label;

    public UIButtonMessage close_btn;
    public UIButtonMessage start_btn;
    public UIButtonMessage skip_btn;

    public UIGrid reward_grid;

    private QuestBase quest;

    public static string get_prefab_path()
    {
        return "Dialogs/QuestDialog";
    }


    public override void Start()
    {
        setup_button(close_btn, "on_close_btn");
        setup_button(start_btn, "on_start", LanguageManager.get_key("quest_dialog_start"), "text");
        reward_label.text = LanguageManager.get_key("quest_dialog_reward");
        new_quest_label.text = LanguageManager.get_key("quest_dialog_new_quest");

        if (SharedConfig.development) {
            setup_button(skip_btn, "on_skip");
            skip_btn.gameObject.SetActive(true);
        }

        // refresh reads quest, so init_dialog must already have set it; a null parameter or one
        // without a quest leaves it null.
        refresh();
    }

    public override void play_open_sound() {
        SoundManager.Instance.play("gui/tutorial_window");
    }

    public override void refresh()
    {

        if (quest.complited) {
            close();
            return;
        }

        // Shows progress for index 1 only, e.g. 2/5.
        counter_label.text = quest.get_counter(1) + "/" + quest.get_goal_counter(1);
    }

    public override void init_dialog(Hashtable param)
    {
        if (param == null)
        {
            return;
        }

        if (param.Contains("quest"))
        {

            quest = (param["quest"] as QuestBase);
            description_label.text = LanguageManager.get_key(quest.base_class.get_param<string>("_text"));
            task_label.text = LanguageManager.get_key(quest.base_class.description);

            // Each drop entry is a key with a boxed int amount, and one reward icon is added under
            // the grid per entry.
            Hashtable reward = Config.reward_manager.get_drop("complete", quest.base_class.rewards);
            GameObject reward_one_item = ResourcesManager.GetPrefab("UIItems/QuestDialogRewardIcon") as GameObject;
            foreach (DictionaryEntry entry in reward) {

                GameObject item = NGUITools.AddChild(reward_grid.gameObject, reward_one_item);
                GuiRewardItem reward_item = item.GetComponent<GuiRewardItem>();
                reward_item.init(entry.Key.ToString(), (int)entry.Value);
            }
        }
    }

    private void on_close_btn()
    {
        close();
    }

    private void on_start()
    {
        // Every dialog, this one included, is closed before the help starts.
        Config.gui_manager.close_all_dialogs();
        QuestManager.start_help(quest);
    }


    private void on_skip() {
        // Sends one add event per goal carrying that goal's type, target, full count and level.
        foreach (QuestGoal goal in quest.goals) {
            quest.add_event(goal.type, goal.target, (int)goal.count, (int)goal.level, "add");
        }

        close();
    }
}
