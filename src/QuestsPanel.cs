/*
 * Shows the current branch quests as items in an animated grid and queues completed quests for
 * reward messages that appear one at a time. Three pooled items are built on reset, and a quest
 * whose class_id is already held by an item, a queue or the current message is ignored. When every
 * item is busy, new quests wait in quests_to_show until a completed item is freed. Completion
 * messages appear only in builder mode with no dialog open; otherwise the panel waits for a dialog
 * close or a scene response. UpdateGrid shrinks the grid to fit the screen height left over by the
 * side containers, and shrinks those containers further when the grid would fall below
 * minPanelScale.
 */
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class QuestsPanel : BaseGuiElement {
	/// <summary>
	/// Unscaled heights of the two side containers, used by DownScaleContainers to work out how
	/// much vertical space each one takes at its current scale.
	/// </summary>
	private const float topLeftContainerHeight = 245;
	private const float bottomLeftContainerHeight = 240;
	
	/// <summary>
	/// Grid scale below which the side containers start being shrunk to make room for the grid.
	/// </summary>
	[SerializeField]
	[Range(0.5f, 1.1f)]
	private float minPanelScale = 0.8f;
	
	/// <summary>
	/// Fraction taken off the side container scale on each pass; 0.05 multiplies the scale by 0.95.
	/// </summary>
	[Range(0.01f, 0.5f)]
	[SerializeField]
	private float minimizeStep = 0.05f;
	
	/// <summary>
	/// Vertical space reserved for the side containers; it starts as 245 + 240 and falls as they
	/// shrink.
	/// </summary>
	private int topAndDownPanelHeight = 485;
	
    public AnimatedGrid grid;

    [SerializeField]
    Transform topLeftContainer;
    [SerializeField]
    Transform bottomLeftContainer;

    /// <summary>
    /// Pool of quest items created in reset; its size caps how many quests are on screen at once.
    /// </summary>
    List<BranchQuestItem> quest_items;
    /// <summary>
    /// Quests waiting for a free item, in arrival order.
    /// </summary>
    Queue<QuestBase> quests_to_show;
    /// <summary>
    /// Completed quests waiting for their reward message.
    /// </summary>
    Queue<QuestBase> quests_to_reward;

    GameObject quest_completed_message_prefab;
    QuestCompleteMessage quest_complete_message;

    bool is_inited = false;

    /// <summary>
    /// Quest whose completion message is on screen; while it is set, add_completed_quest does not
    /// start another message.
    /// </summary>
    QuestBase current_quest_to_reward;

    /// <summary>
    /// The collections are created here because reset, called from Start, clears and fills them.
    /// </summary>
    public QuestsPanel()
    {
        quest_items = new List<BranchQuestItem>();
        quests_to_reward = new Queue<QuestBase>();
		quests_to_show = new Queue<QuestBase>();
    }

    public void Start() {
        // Builds the item pool before the dialog-open handler is attached.
        reset();
        Config.gui_manager.on_dialog_open += hide_complete_message;        
    }

    /// <summary>
    /// Returns the panel to its start state: old items and any message are destroyed, both queues
    /// are emptied, and three fresh inactive items are created.
    /// </summary>
    public void reset()
    {
        is_inited = false;

        if (quest_items != null)
            foreach (BranchQuestItem item in quest_items)
                Destroy(item.gameObject);
        quest_items.Clear();

        quests_to_reward.Clear();
        quests_to_show.Clear();

        // Exactly three items are created, so at most three quests are shown together.
        for (int i = 0; i < 3; i++)
        {
            GameObject prefab = ResourcesManager.GetPrefab("UIItems/BranchQuestItem") as GameObject;
            GameObject obj = Instantiate(prefab) as GameObject;
            BranchQuestItem item = obj.GetComponent<BranchQuestItem>();
            quest_items.Add(item);
            obj.SetActive(false);
        }

        current_quest_to_reward = null;
        if (quest_complete_message != null)
            Destroy(quest_complete_message.gameObject);

        grid.clear();

        // Recomputes the grid scale for the current screen height after the grid has been emptied.
        UpdateGrid();
    }

    public override void update_language()
    {
        base.update_language();
        if (quest_items != null)
            foreach (BranchQuestItem quest in quest_items)
                quest.update_language();
    }

    /// <summary>
    /// Hides the completion message at once, but only for full-screen dialogs; other dialogs leave
    /// it visible.
    /// </summary>
    void hide_complete_message(BaseDialog dlg)
    {
        if (quest_complete_message != null && dlg.IsFullScreen)
            quest_complete_message.hide(0f);
    }

    public void init() {
        is_inited = true;
    }

    /// <summary>
    /// Compares quests by base_class.class_id across the items, both queues and the message on
    /// screen, so the same quest is never tracked twice.
    /// </summary>
    bool is_quest_registered(QuestBase quest)
    {
        foreach (BranchQuestItem item in quest_items)
            if (item.Quest != null && item.Quest.base_class.class_id == quest.base_class.class_id)
                return true;

        foreach (QuestBase i in quests_to_show)
            if (i.base_class.class_id == quest.base_class.class_id)
                return true;

        foreach (QuestBase i in quests_to_reward)
            if (i.base_class.class_id == quest.base_class.class_id)
                return true;

        if (current_quest_to_reward != null && current_quest_to_reward.base_class.class_id == quest.base_class.class_id)
            return true;

        return false;
    }

    // Display new quest in top panel or put to queue, if top panel is busy
    public void add_quest(QuestBase quest, bool new_quest) {
        // A quest that is already displayed, queued or being rewarded is ignored.
        if (is_quest_registered(quest))
            return;

        BranchQuestItem item = free_quest_item;
        // If free quest item available at the moment, spawn item to display quest
        // Else - put quest to queue
        if (free_quest_item != null) {
            item.init(quest);
            // The show animation flag is false while the scene is still on its first request.
            item.show(!Config.scene.is_first_request);
            grid.add_item(item.gameObject);
            grid.reposition();
		} else {
			quests_to_show.Enqueue(quest);
		}
    }

    /// <summary>
    /// Free from quest items
    /// </summary>
    BranchQuestItem free_quest_item {
        // Returns the first item whose IsFree is true, or null when all items are busy.
        get { return quest_items.Find(item => item.IsFree); }
    }

    public void refresh() {
        foreach (BranchQuestItem item in quest_items)
            item.refresh();
    }

    /// <summary>
    /// Fills free items from the queue in first-in, first-out order until the queue is empty or no
    /// item is free. The grid is repositioned once after the loop. It is called by name through
    /// Invoke, so renaming it breaks that call.
    /// </summary>
    void dequeue_quests_to_show() {
        BranchQuestItem item = null;
		while (quests_to_show.Count > 0 && (item = free_quest_item) != null) {
			item.init(quests_to_show.Dequeue());
			item.show(true);
            grid.add_item(item.gameObject);
		}
        grid.reposition();
    }

    public bool Inited {
        get { return is_inited; }
    }

    /// <summary>
    /// Moves a finished quest out of the grid. quest.Quest is read into the reward queue before
    /// free() releases the item for reuse.
    /// </summary>
    public void add_completed_quest(BranchQuestItem quest)
    {
        // Add to queue quest to show
        quest.hide();
        quests_to_reward.Enqueue(quest.Quest);
        quest.free();

        grid.remove_item(quest.gameObject);
        grid.reposition();

        // Try to show next message
        if (current_quest_to_reward == null)
            try_show_next_completed_quest_message();
        // Add next quest in 1.5 sec
        Invoke("dequeue_quests_to_show", 1.5f);
    }

    /// <summary>
    /// Messages need both builder mode and no open dialog.
    /// </summary>
    bool can_show_complete_message {
        get {
            return !Config.gui_manager.is_open_dialog() && Config.mode == StageMode.MODE_BUILDER;
        }
    }

    /// <summary>
    /// One-shot handler. It unsubscribes only once no dialog is left open, so closing one of
    /// several stacked dialogs keeps it waiting.
    /// </summary>
    void on_dialog_closed(BaseDialog dlg) {
        if (!Config.gui_manager.is_open_dialog()) {
            Config.gui_manager.on_dialog_close -= on_dialog_closed;
            try_show_next_completed_quest_message();
        }
    }

    /// <summary>
    /// One-shot handler that waits for a scene response that finds the game back in builder mode.
    /// </summary>
    void on_scene_response() {
        if (Config.mode == StageMode.MODE_BUILDER) {
            Config.scene.on_response -= on_scene_response;
            try_show_next_completed_quest_message();
        }
    }

    /// <summary>
    /// Each subscription is removed before it is added, so repeated calls leave exactly one
    /// handler. In any mode other than builder or deploy, the pending rewards are dropped.
    /// </summary>
    void wait_for_better_moment_to_show_message() {
        if (Config.gui_manager.is_open_dialog()) {
            Config.gui_manager.on_dialog_close -= on_dialog_closed;
            Config.gui_manager.on_dialog_close += on_dialog_closed;
        }

        if (Config.mode != StageMode.MODE_BUILDER)
            if (Config.mode == StageMode.MODE_DEPLOY) {
                Config.scene.on_response -= on_scene_response;
                Config.scene.on_response += on_scene_response;
            } else
                quests_to_reward.Clear();
    }

    /// <summary>
    /// Takes the next reward off the queue and shows its message. When the moment is wrong, it
    /// leaves the queue untouched and arranges a retry.
    /// </summary>
    void try_show_next_completed_quest_message() {
        if (quests_to_reward.Count == 0)
            return;

        if (!can_show_complete_message) {
            wait_for_better_moment_to_show_message();
            return;
        }

        // Get prefab and instantiate new message
        if (quest_completed_message_prefab == null)
            quest_completed_message_prefab = ResourcesManager.GetPrefab("UIItems/QuestCompleteMessage") as GameObject;
        GameObject obj = NGUITools.AddChild(Config.gui_manager.float_text_container.gameObject, quest_completed_message_prefab);
        obj.transform.localScale = Vector3.one;
        // x is half the screen width times current_scale, y is fixed at 59, z is 1.
        obj.transform.localPosition = new Vector3(
            Screen.width * Config.gui_manager.current_scale/2,
            59,
            1f
         );
        quest_complete_message = obj.GetComponent<QuestCompleteMessage>();        
        current_quest_to_reward = quests_to_reward.Dequeue();
        quest_complete_message.init(current_quest_to_reward);
        // When the message is destroyed, on_message_destroyed clears the current reward and shows
        // the next one, so the messages chain one after another.
        quest_complete_message.on_destroy += on_message_destroyed;
    }
    
    void on_message_destroyed() {
        current_quest_to_reward = null;
        quest_complete_message.on_destroy -= on_message_destroyed;
        try_show_next_completed_quest_message();
    }

    /// <summary>
    /// Returns the first item whose quest group equals branch_name, or null when none matches or
    /// the item has no quest.
    /// </summary>
    public BranchQuestItem GetItemByBranchName(string branch_name)
    {
		foreach (BranchQuestItem item in quest_items)
			if(item.Quest != null && item.Quest.group == branch_name)
				return item;
        return null;
    }

    /// <summary>
    /// Write-only; shows or hides the whole grid object.
    /// </summary>
    public bool ItemsEnabled
    {
        set { grid.gameObject.SetActive(value); }
    }

    /// <summary>
    /// Scales the grid so three rows fit the height left after the side containers. Example:
    /// activeHeight 768 - 485 = 283; with item_height 120, three rows need 360, so the scale is
    /// 283/360 ≈ 0.79. Clamp01 caps the factor at 1, and the check on a scale already below 1 lets
    /// the grid grow back when room appears.
    /// </summary>
    public void UpdateGrid()
    {
        float availableHeight = Config.gui_manager.ui_root.activeHeight - topAndDownPanelHeight;

        if(availableHeight < grid.item_height * 3 || grid.transform.localScale.x < 1f)
        {
            var scaleFactor = Mathf.Clamp01(availableHeight / (grid.item_height * 3));
            ScaleUpdate(scaleFactor);
            SetRatingContainerCondition(scaleFactor);
        }
    }

    void ScaleUpdate(float scaleFactor)
    {
        grid.transform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
    }
    
    /// <summary>
    /// Logs and stops if either container is missing. Otherwise it does nothing while the grid
    /// scale is at least minPanelScale. Below that, it shrinks both containers one step and runs
    /// UpdateGrid again, repeating until the grid scale reaches minPanelScale.
    /// </summary>
    void SetRatingContainerCondition(float scaleFactor)
    {
        if(topLeftContainer != null && bottomLeftContainer != null)
        {
        }
        else
        {
            Debug.LogError("QuestsPanel->ratingContainer or bottomLeftContainerHeight<-is=null.");
            return;
        }
        
        if(scaleFactor >= minPanelScale)
        {
            return;
        }
        
        DownScaleContainers(topLeftContainer, topLeftContainerHeight);
        DownScaleContainers(bottomLeftContainer, bottomLeftContainerHeight);
        UpdateGrid();
    }

    /// <summary>
    /// Takes the container's current height out of the reserve, scales the container by (1 -
    /// minimizeStep), and adds the new height back, truncating to int. Example at scale 1 with a
    /// step of 0.05: 485 - 245 + 232 = 472 for the top container, then 472 - 240 + 228 = 460 for
    /// the bottom one.
    /// </summary>
    void DownScaleContainers(Transform containerTransform, float containerHeight)
    {
        float currentHeight = containerHeight * containerTransform.localScale.y;
        containerTransform.localScale *= (1f - minimizeStep);
        topAndDownPanelHeight -= (int)currentHeight;
        currentHeight *= (1f - minimizeStep);
        topAndDownPanelHeight += (int)currentHeight;
    }
}
