// Stand-in for the AD-X tracking plugin (AdXTracking): ad trackers can't be reached here, so events are logged to StandInLog.events.
public static class AdXTracking
{
    public static void reportAppOpen(string key, string clientId, string itunesId) { StandInLog.stat("AdX", "app open client=" + clientId); }

    public static void SendAdXEvent(string key, string clientId, string name, string data, string currency)
    {
        StandInLog.stat("AdX", name + (string.IsNullOrEmpty(data) ? "" : " " + data) + (string.IsNullOrEmpty(currency) ? "" : " " + currency));
    }
}
