/*
 * Handles a try-drop request locally by rolling the configured chance for the item key. On a hit,
 * it applies the shared bulk reward into json, spawns a visual drop at the stored position for
 * each item received, and records it with AttackManager. On a miss or an unknown key, it skips the
 * request and returns null.
 */
using sd4;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class DropManager
{
    public static Hashtable process_local_try_drop(Hashtable json, RequestData request_data)
    {
        string item_name = (string)request_data.data["key"];
        Vector3 position = (Vector3)request_data.data["position"];
        // After this the request data no longer holds the position; the local variable keeps it
        // for the visuals.
        request_data.data.Remove("position");

        // Keys without a drop chance never drop.
        if (!SharedConfig.items_drop_config.Contains(item_name))
        {
            request_data.skip();
            return null;
        }

        float drop_chance = (float)SharedConfig.items_drop_config[item_name];
        float drop_generated_value = UnityEngine.Random.Range(0f, 100f);

        // The chance is a percentage: with 25, a roll of 0..25 drops and anything higher misses.
        if (drop_generated_value > drop_chance)
        {
            request_data.skip();
            return null;
        }

        // Every item key uses the same "reward" entry from the drop config.
        RewardData bulk_reward = SharedConfig.items_drop_config["reward"] as RewardData;
        Hashtable item_received_json = Config.reward_manager.process_reward("default", bulk_reward, json, 1f);

        if (item_received_json.Count > 0)
        {
            // Each entry is an item name mapped to an int quantity, and each gets its own drop
            // object.
            foreach (DictionaryEntry entry in item_received_json)
            {
                drop_item(entry.Key.ToString(), (int)entry.Value, position);
                MonoSingleton<AttackManager>.Instance.AddAttackDrop(entry.Key.ToString(), (int)entry.Value);
            }
        }

        return json;
    }

    static void drop_item(string item_name, int quantity, Vector3 position)
    {
        Baseclass item = ObjectBase.class_baseclass_from_name(item_name);

        GameObject item_prefab = ResourcesManager.GetInstatinatedPrefab("Prefubs/Drop/item_drop_default");
        DropObject drop = item_prefab.GetComponent<DropObject>();
        drop.init(item, quantity);
        drop.drop_from(position);
    }
}
