/*
 * A quest whose "resource" goals are checked on refresh against the user's money, level, exp or
 * gold.
 */
using System.Collections;

public class ResourceQuestBase : QuestBase
{
    public override void refresh(bool force = false)
    {
        // Unlike the base refresh, this checks neither started nor the tutorial.
        if (complited)
            return;

        for (int i = 0; i < goals.Length; i++)
        {
            if (goals[i].type == "resource")
                check_resource(goals[i].target, i + 1, goals[i].count);
        }
    }

    private void check_resource(string res_name, int counter_index, int count)
    {
        // Unknown resource names stay at 0.
        long current = 0;
        switch(res_name)
        {
            case "money":
            current = (long)Config.app_user.money;
            break;
            case "level":
            current = Config.app_user.level;
            break;
            case "exp":
            current = Config.app_user.exp;
            break;
            case "gold":
            current = Config.app_user.gold;
            break;
        }

        // Reaching the goal starts the quest if possible and queues inc_quest with the goal count.
        // For example, gold 120 against a goal of 100 sends 100, while gold 40 stores 40 locally.
        if (current >= count)
        {
            if (can_start)
                start();
            
            Config.request_queue.add_queued_command("inc_quest", new Hashtable {
                { "quest_id", base_class.class_id},
                { "counter", counter_index },
                { "count", count }
            });
        }
        else
        {
            set_counter(counter_index, current);
        }
    }
}
