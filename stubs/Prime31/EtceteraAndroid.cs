// Stand-in for the Prime31 Etcetera Android plugin (local notifications): there is no Android notification tray here, so notifications are kept in StandInLog.notifications.
using System.Collections.Generic;

public static class EtceteraAndroid
{
    static int next_id;
    /// <summary>Notifications scheduled and not cancelled, by id.</summary>
    static readonly Dictionary<int, string> scheduled = new Dictionary<int, string>();

    /// <summary>Keeps the notification and returns its id for cancelNotification.</summary>
    public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, int requestCode)
    {
        int id = ++next_id;
        scheduled[id] = title + ": " + subtitle;
        StandInLog.notify("EtceteraAndroid", "#" + id + " in " + secondsFromNow + " s: " + title + ": " + subtitle);
        return id;
    }

    public static void cancelNotification(int id)
    {
        if (scheduled.Remove(id))
            StandInLog.notify("EtceteraAndroid", "#" + id + " cancelled");
    }
}
