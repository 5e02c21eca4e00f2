/*
 * After start_tracking, each track_event queues a session event numbered from 1, with the seconds
 * since the previous event or the start. Tracking turns itself off after the 25th event. The local
 * handler returns json unchanged.
 */
using UnityEngine;
using System.Collections;

public class FirstSessionManager
{
    private static bool _track_events;
    private static int _event_num;
    private static int _track_time;

    static FirstSessionManager()
    {
        _event_num = 1;
        _track_events = false;
    }

    public static void track_event(string name, string result = "")
    {
        if (!_track_events)
            return;

        Hashtable data = new Hashtable();
        data.Add("event", name);
        data.Add("result", result);
        data.Add("index", _event_num);
        // The interval is measured from the last event, then reset to now.
        data.Add("time", Config.scene.server_time - _track_time);
        Config.request_queue.add_queued_command("track_session_event", data);
        _event_num++;
        _track_time = Config.scene.server_time;

        // After the 25th event the counter is 26, so a later start_tracking sends just one more
        // event before stopping again.
        if (_event_num > 25)
        {
            _track_events = false;
        }
    }

    public static void start_tracking()
    {
        _track_events = true;
        _track_time = Config.scene.server_time;
    }

    public static Hashtable process_local_track_session_event(Hashtable json, RequestData request)
    {
        return json;
    }
}
