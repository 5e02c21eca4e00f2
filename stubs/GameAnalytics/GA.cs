// Stand-in for the GameAnalytics Unity SDK (GA): analytics can't be reached here, so events are logged to StandInLog.events.
public static class GA
{
    public static readonly Settings SettingsGA = new Settings();
    public static readonly GA_API API = new GA_API();

    public class Settings
    {
        public string ApiKey;
        public string Build;
        public bool CustomUserID;
        public bool DebugMode;
        public bool DebugAddEvent;

        public void SetKeys(string gameKey, string secretKey) { StandInLog.stat("GA", "keys game=" + gameKey); }
        public void SetCustomUserID(string id) { StandInLog.stat("GA", "user " + id); }
    }

    public class GA_API
    {
        public readonly DesignAPI Design = new DesignAPI();
        public readonly BusinessAPI Business = new BusinessAPI();
    }

    public class DesignAPI
    {
        /// <summary>
        /// Only logs the event name; nothing is queued or sent to GameAnalytics, unlike the SDK.
        /// </summary>
        public void NewEvent(string eventName) { StandInLog.stat("GA", "design " + eventName); }
        public void NewEvent(string eventName, float value) { StandInLog.stat("GA", "design " + eventName + " value=" + value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
    }

    public class BusinessAPI
    {
        public void NewEvent(string eventName, string currency, int amount) { StandInLog.stat("GA", "business " + eventName + " " + amount + " " + currency); }
    }
}
