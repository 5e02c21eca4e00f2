/*
 * Lists achievement quests in a scrollable grid and shows how many are completed. init_dialog adds
 * one QuestItem per group, first the groups from all_get_reward_achievements(true), then those
 * from false. It records each item by group so refresh and get_quest_item_by_group can reach it.
 * Start sets the titles, turns off grid sorting and shows an achievements button only when the gpg
 * integration is full.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class QuestListDialog : GenericBaseDialog<QuestListDialog>
{
    public UIButtonMessage close_btn;
    public UIButtonMessage challenge_friends_btn;

    public UILabel title;
    public UILabel completed_quest_number;
    public UILabel completed;

    public UILabel achivments_in_game_center;

    public UISprite avatar;

    public UIGrid items_container;

    public GameObject scroller_container;

    public UIScrollView view;

    public GameObject info_container;

    public UIButtonMessage go_to_achievments;

	public static string get_prefab_path() {
		return "Dialogs/QuestListDialog";
	}

    private Dictionary<string, QuestItem> _quests;

    public override void Start()
    {
        base.Start();
        if (Singleton<IntegrationManager>.Instance.is_full_integrated("gpg")) {
            // Moves the info block 119 units left to make room for the achievements button.
            info_container.transform.localPosition += new Vector3(-119, 0, 0);
            go_to_achievments.gameObject.SetActive(true);
            setup_button(go_to_achievments, "on_go_to_achievments");
        } else {
            go_to_achievments.gameObject.SetActive(false);
        }

        setup_button(close_btn, "close");
        setup_button(challenge_friends_btn, "challenge_friends");
        title.text = LanguageManager.get_key("quests_list_dialog_title");
        completed.text = LanguageManager.get_key("quests_list_dialog_completed");
        items_container.sorting = UIGrid.Sorting.None;
    }

    public override void init_dialog(Hashtable param)
    {
        _quests = new Dictionary<string, QuestItem>();

        GameObject quest_prefab = ResourcesManager.GetPrefab("UIItems/QuestItem") as GameObject;
        
        // The two batches are tagged through object names, 0 for the first and 1000 for the
        // second.
        ShowQuests(QuestManager.all_get_reward_achievements(true), quest_prefab, 0);
        ShowQuests(QuestManager.all_get_reward_achievements(false), quest_prefab, 1000);
        
        completed_quest_number.text = QuestManager.count_completed_achievements() + "/" + QuestManager.AchievementsCount;

        // Reset after filling so the scroll view and its bars match the new content.
        view.ResetPosition();
        view.UpdateScrollbars(true);
    }

    public void ShowQuests(IEnumerable quests, GameObject prefab, int sort_index)
    {
        // Each element is cast to string. A group seen twice gets a second item in the grid, while
        // the dictionary keeps only the latest one.
        foreach (string group in quests)
        {
            GameObject go = NGUITools.AddChild(items_container.gameObject, prefab);
            go.name = sort_index.ToString();
            QuestItem item = go.GetComponent<QuestItem>();
            item.init(group);
            _quests[group] = item;
        }
    }

    public override void refresh()
    {
        foreach (QuestItem item in _quests.Values)
        {
            item.refresh();
        }
    }

    public override bool IsFullScreen
    {
        get
        {
            return true;
        }
    }

    public void challenge_friends()
    {
        UnityEngine.Debug.Log("Hello");
    }

    public QuestItem get_quest_item_by_group(string group)
    {
        // Returns null for a group that has no item.
        return _quests.ContainsKey(group) ? _quests[group] : null;
    }

    private void on_go_to_achievments() {
        Singleton<IntegrationManager>.Instance.show_achievements();
    }
}
