/*
 * Counts player actions toward a quest's goals by queueing server increment commands, then applies
 * those commands locally when they are processed. add_event works out which goals an event matches
 * and queues one stackable inc_quest command per matching goal. process_local_inc_quest later
 * updates the counter, and completes the quest once every goal is met.
 */
using System.Collections;

public class EventQuestBase : QuestBase
{
    public EventQuestBase()
    {
    }

    public override void add_event(string type, string target, int count = 1, int level = 0, string inc_type = "add")
    {
        // A quest that already meets its goals is completed on the next event, and that event is
        // not counted.
        if (can_complete)
        {
            complete();
            return;
        }

        if (count == 0)
        {
            return;
        }
        if (can_start)
        {
            _started = true;
        }
        for (var i = 0; i < goals.Length; i++)
        {
            // In add mode, goals already at their target are skipped. In set mode, goals whose
            // counter already reaches the new value are skipped, so set only ever raises a
            // counter.
            switch (inc_type)
            {
                case QuestBase.EVENT_TYPE_ADD:
                    if (get_counter(i + 1) >= (int)goals[i].count)
                    {
                        continue;
                    }
                    break;

                case QuestBase.EVENT_TYPE_SET:
                    if (get_counter(i + 1) >= count)
                    {
                        continue;
                    }
                    break;
            }
            // An empty goal target matches any target, and the goal's level is a minimum: a level
            // 2 goal accepts events at level 2 or higher.
            if (((string)goals[i].type == type) && ((string.IsNullOrEmpty((string)goals[i].target) || (goals[i].target == target)) && ((int)goals[i].level <= level)))
            {
                // Counters are numbered from 1, so goal i is sent as counter i + 1.
                Config.request_queue.add_stackable_command("inc_quest", new Hashtable { { "quest_id", base_class.class_id }, { "inc_type", inc_type }, { "counter", i + 1 }, { "count", count } });
            }
        }
    }

    public override Hashtable process_local_inc_quest(Hashtable json, RequestData RequestData)
    {
        // Increments for a finished quest, or one not yet started, are skipped without touching
        // any counter.
        if (complited || !started)
        {
            RequestData.skip();
            return null;
        }
        int counter = (int)RequestData.data["counter"];
        int count = (int)RequestData.data["count"];
        string inc_type = (string)RequestData.data["inc_type"];
        switch (inc_type)
        {
            case QuestBase.EVENT_TYPE_ADD:
                set_counter(counter, get_counter(counter) + count);
                break;

            // Set mode never lowers a counter: with a counter of 5, a count of 3 is skipped and a
            // count of 7 sets it to 7.
            case QuestBase.EVENT_TYPE_SET:
                if (get_counter(counter) >= count)
                {
                    RequestData.skip();
                    return null;
                }
                set_counter(counter, count);
                break;
        }
        // When this change completes the quest, the request is skipped and completion runs instead
        // of returning updated data.
        if (can_complete)
        {
            RequestData.skip();
            complete();
            return null;
        }
        return to_json_data();
    }

    /// <summary>
    /// Always reports the requirements as unmet.
    /// </summary>
    public override bool check_quest_requirements()
    {
        return false;
    }
}
