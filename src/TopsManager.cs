/*
 * Caches leaderboard data fetched from the server and hands its top-clan and top-player sections
 * to one-shot callbacks. load_tops_data queues a get_tops_data request only while nothing is
 * cached; recieve_data stores the response, using an empty table for null, and fires the
 * callbacks. Each callback is cleared after it runs, so callers must assign it again before each
 * load. A missing section reaches its callback as null.
 */
using System.Collections;
using UnityEngine;

public class TopsManager
{
    public static TopsManagerCallbackDelegate on_load_clans_callback;
    public static TopsManagerCallbackDelegate on_load_users_callback;
    private static Hashtable tops_data;

    public static void load_tops_data()
    {
        // Only the first load queues a request; once tops_data is set, even to an empty table, it
        // is served from the cache.
        if (tops_data == null)
            Config.request_queue.add_queued_command("get_tops_data", null, null, null);
        else
            send_callback();
    }

    public static void recieve_data(Hashtable json)
    {
        if (json != null)
        {
            tops_data = json;
        }
        else
        {
            // An empty table keeps send_callback from dereferencing null and still counts as
            // cached for later loads.
            tops_data = new Hashtable();
        }
        send_callback();
    }

    static void send_callback()
    {
        if (on_load_clans_callback != null)
        {
            if (tops_data.ContainsKey("top_clans"))
                top_clans_from_json(tops_data["top_clans"] as Hashtable);
            else
                top_clans_from_json(null);
        }
        if (on_load_users_callback != null)
        {
            if (tops_data.ContainsKey("top_players"))
                top_players_from_json(tops_data["top_players"] as Hashtable);
            else
                top_players_from_json(null);
        }
    }

    static void top_players_from_json(Hashtable json)
    {
        if (on_load_users_callback != null)
        {
            // Cleared after the call, so a second load with no new delegate gets no player data.
            on_load_users_callback(json);
            on_load_users_callback = null;
        }
    }

    static void top_clans_from_json(Hashtable json)
    {
        if (on_load_clans_callback != null)
        {
            on_load_clans_callback(json);
            on_load_clans_callback = null;
        }
    }
}
