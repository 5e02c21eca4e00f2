/*
 * Shows a group of chained quests as one row: a title from the first quest, up to three stars for
 * completed steps, a progress bar, a description, rewards and a claim button. init loads the group
 * from QuestManager and calls refresh, which picks the quest to display and rebuilds the reward
 * grid. The claim button calls get_reward on that quest.
 */
using System.Collections;
using UnityEngine;

public class QuestItem : BaseGuiElement
{
    /// <summary>
    /// Progress bar width in pixels runs from PROGRESS_MIN at zero progress to PROGRESS_MAX at the
    /// goal.
    /// </summary>
    private static int PROGRESS_MIN = 5;
    private static int PROGRESS_MAX = 320;

    public UIButtonMessage get_reward_btn;
    public UILabel title;
    public UILabel progress_value;
    public UILabel description;
    public UILabel reward_label;
    public UILabel completed_label;
    public UISprite progress;
    public UIGrid reward_grid;


    public UISprite star1;
    public UISprite star2;
    public UISprite star3;

    public GameObject completed_container;
    public GameObject progress_contanier;

    private QuestBase[] _quests;
    private QuestBase _cur_quest;
    private QuestBase _prev_quest;


    public void init(string _group)
    {
        this._quests = QuestManager.quests_in_group(_group);

        setup_button(this.get_reward_btn, "on_reward", LanguageManager.get_key("quest_item_get_reward"), "text");
        this.reward_label.text = LanguageManager.get_key("quest_item_reward");
        this.completed_label.text = LanguageManager.get_key("quest_item_completed");
        // The group must hold at least one quest, and the first quest's name titles the whole row.
        this.title.text = LanguageManager.get_key(this._quests[0].base_class.name);

        refresh();

        // A one-quest group keeps only star1.
        if(this._quests.Length == 1)
        {
            star2.cachedGameObject.SetActive(false);
            star3.cachedGameObject.SetActive(false);
        }

        refresh();
    }



    public void refresh()
    {
        this._cur_quest = null;
        // The first quest whose reward can be claimed becomes current, so a finished step that is
        // still waiting for its reward is shown before later steps.
        for (int i = 0; i < this._quests.Length; i++)
        {
            if(this._cur_quest == null && this._quests[i].can_get_reward)
            {
                this._cur_quest = this._quests[i];
            }

            // Stars are set by position counted from the end. With three quests, index 0 gives
            // star_count 3 and sets star2, index 1 gives 2 and sets star3, and index 2 gives 1 and
            // sets star1. Groups longer than three set stars only for their last three quests.
            var star_count = this._quests.Length - i;
            switch(star_count)
            {
                case 1:
                    star1.spriteName = this._quests[i].complited ? "dialog_achievment_star1_active" : "dialog_achievment_star1_passive";
                    break;
                case 3:
                    star2.spriteName = this._quests[i].complited ? "dialog_achievment_star2_active" : "dialog_achievment_star2_passive";
                    break;
                case 2:
                    star3.spriteName = this._quests[i].complited ? "dialog_achievment_star3_active" : "dialog_achievment_star3_passive";
                    break;

            }

        }

        // Without a claimable quest, the first unfinished one is shown. If every quest is finished
        // and claimed, _cur_quest stays null and the else branch shows the row as completed.
        if (this._cur_quest == null)
        {
            foreach (var quest in this._quests)
            {
                if(quest.complited == false)
                {
                    this._cur_quest = quest;
                    break;
                }
            }
        }


        if (this._cur_quest != null)
        {
            // Only counter 1 drives the bar: a counter of 1 against a goal of 4 gives 0.25, and a
            // width of 5 + 315 * 0.25 = 83.75, rounded to 84.
            var progress_normalize = (float)this._cur_quest.get_counter(1) / (float)this._cur_quest.get_goal_counter(1);
            this.progress.width = Mathf.RoundToInt(QuestItem.PROGRESS_MIN + (QuestItem.PROGRESS_MAX - QuestItem.PROGRESS_MIN) * progress_normalize);
            this.progress_value.text = this._cur_quest.get_counter(1).ToString() + " / " + this._cur_quest.get_goal_counter(1);

            var additional_text = this._cur_quest.base_class.get_param<Hashtable>("_description_add");
            if (additional_text == null)
            {
                this.description.text = LanguageManager.get_key(this._cur_quest.base_class.description);
            }
            else
            {
                // The _description_add table is keyed by race, and its entry is a localization key
                // passed into the description text.
                this.description.text = LanguageManager.get_key(this._cur_quest.base_class.description, LanguageManager.get_key(additional_text[Config.app_user.race].ToString()));
            }


            get_reward_btn.gameObject.SetActive(this._cur_quest.can_get_reward);
            // The completed mark appears only after the reward is claimed, and then hides the
            // rewards; progress is hidden for any completed quest.
            completed_container.SetActive(this._cur_quest.complited && !this._cur_quest.can_get_reward);
            reward_grid.gameObject.SetActive(!completed_container.activeSelf);
            reward_label.gameObject.SetActive(!completed_container.activeSelf);
            progress_contanier.SetActive(!this._cur_quest.complited);

            this.init_reward_grid();
        }
        else
        {
            this.completed_container.SetActive(true);
            this.get_reward_btn.gameObject.SetActive(false);
            this.reward_label.gameObject.SetActive(false);
            this.reward_grid.gameObject.SetActive(false);
            this.progress_contanier.SetActive(false);
            this.description.gameObject.SetActive(false);
        }
    }

    private void on_reward()
    {
        this._cur_quest.get_reward();
    }

    private void init_reward_grid()
    {
        // GetComponentsInChildren includes the grid's own transform, which is skipped so that only
        // the old reward icons are destroyed before new ones are added.
        Transform[] children = reward_grid.transform.GetComponentsInChildren<Transform>();
        if (children != null)
        {
            for (int i = 0; i < children.Length; ++i)
            {
                if (children[i] == reward_grid.transform)
                    continue;
                NGUITools.Destroy(children[i].gameObject);
            }
        }

        Hashtable rewards = Config.reward_manager.get_drop("complete", this._cur_quest.base_class.rewards);
        GameObject reward_prefab = ResourcesManager.GetPrefab("UIItems/RewardIcon") as GameObject;

        foreach (DictionaryEntry reward in rewards)
        {
            GameObject instance = NGUITools.AddChild(reward_grid.gameObject, reward_prefab);
            GuiRewardItem item = instance.GetComponent<GuiRewardItem>();
            // Uses the same drop lookup as the quest-completed banner, with icons at 0.4 instead
            // of 0.5.
            item.init(reward.Key.ToString(), (int)reward.Value, 0.4f);
        }

        reward_grid.Reposition();
    }
}
