/*
 * An event quest counted from the social API's status-set event; on desktop, collecting its reward
 * shows a wall-post dialog naming the quest.
 */
using System.Collections;
using socialapi;

public class IFrameQuest : EventQuestBase
{
    public IFrameQuest()
    {
        // Every instance subscribes when it is constructed, and each status change adds one
        // od_status event through QuestManager.
        DORDAVIOSocApi.GLOBAL_DISPATCHER.addEventListener(NetworkEvent.STATUS_SET, new EventDispatcherDelegate(on_status_set));
    }
    private void on_status_set(SimpleEvent e)
    {
        QuestManager.add_event("od_status", string.Empty, 1, 0, EVENT_TYPE_ADD);
    }

    protected override void on_reward_get()
    {
        if (Config.is_mobile)
        {
            return;
        }
        GenericBaseDialog<WallPostDialog>.show_dialog(new Hashtable { { "post", PostsList.POST_IFRAME_QUEST }, { "params", new object[] { LanguageManager.get_key(base_class.name) } } });
    }
}
