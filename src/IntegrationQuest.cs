/*
 * A quest that collects its own reward during refresh as soon as the reward can be claimed and the
 * quest is not finished; the reward dialog appears only on mobile.
 */
using System.Collections;

public class IntegrationQuest : QuestBase
{
    public IntegrationQuest() : base()
    {
    
    }
    public override void refresh(bool force = false)
    {
        base.refresh(force);
        // Runs after the base refresh, so these checks see the updated state.
        if (!finished && can_get_reward)
        {
            get_reward();
        }
    }

    protected override void on_reward_get()
    {
        if (!Config.is_mobile)
        {
            return;
        }
        GenericBaseDialog<RewardDialog>.show_dialog(new Hashtable { { "text", "mobile_action_reward_text" }, { "title", "mobile_action_reward_title" }, { "ok_label", "mobile_action_reward_ok" } });
    }
}
