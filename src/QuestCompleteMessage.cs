/*
 * Pops up a quest-completed banner with the quest icon, a localized text and the reward icons,
 * plays a sound and removes itself after a configured time. init schedules hide, hide fades alpha
 * to zero and schedules destroy, and destroy calls on_destroy before removing the object.
 */
using System.Collections;
using UnityEngine;

public class QuestCompleteMessage : BaseGuiElement
{
    public UILabel text;
    public UIGrid reward_grid;
    public IconInstaller icon;
    public UISprite highlight;
    public UIPanel icon_panel;
    public SimpleDelegate on_destroy;

    public void init(QuestBase quest)
    {
        icon.ShowPreloadIcon = false;
        // The quest's _icon parameter is formatted with the player's race.
        icon.SetupIcon("{0}" + string.Format(quest.base_class.get_param<string>("_icon"), Config.app_user.race));

        text.text = LanguageManager.get_key("quest_completed_label", LanguageManager.get_key(quest.base_class.description));

        setup_reward(quest);
        SoundManager.Instance.play("gui/congrat");

        Invoke("hide", SharedConfig.quest_complete_message_duration);
    }

    private void setup_reward(QuestBase quest)
    {
        Hashtable rewards = Config.reward_manager.get_drop("complete", quest.base_class.rewards);
        GameObject reward_prefab = ResourcesManager.GetPrefab("UIItems/RewardIcon") as GameObject;

        foreach (DictionaryEntry reward in rewards)
        {
            GameObject instance = NGUITools.AddChild(reward_grid.gameObject, reward_prefab);
            GuiRewardItem item = instance.GetComponent<GuiRewardItem>();
            // Each drop entry maps a reward key to an amount, which must be a boxed int for this
            // cast to succeed.
            item.init(reward.Key.ToString(), (int)reward.Value, 0.5f);
        }

        reward_grid.Reposition();
    }

    public void hide() {
        hide(1.0f);
    }

    public void hide(float duration) {
        TweenAlpha.Begin(gameObject, duration, 0);
        // Destruction waits for the fade, so the banner is removed only once it is fully
        // transparent.
        Invoke("destroy", duration);
    }

    private void destroy() {
        if(this.on_destroy != null) {
            this.on_destroy();
        }
        Destroy(gameObject);
    }
}
