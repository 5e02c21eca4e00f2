// Stand-in for the DeltaDNA analytics SDK: analytics can't be reached here, so events are logged to StandInLog.events.
using System.Collections.Generic;

namespace DeltaDNA
{
    public class SDK
    {
        public static readonly SDK Instance = new SDK();

        public readonly SdkSettings Settings = new SdkSettings();
        public string ClientVersion;
        public string UserID;
        public bool IsFirstRun = true;

        /// <summary>
        /// Unlike the real SDK, which starts uploading events to the collect service, this stub
        /// ignores envKey, collectUrl and engageUrl and keeps only the user id.
        /// </summary>
        public void Init(string envKey, string collectUrl, string engageUrl, string userId)
        {
            UserID = userId;
            StandInLog.stat("DeltaDNA", "init user=" + userId);
        }

        public void TriggerEvent(string name) { TriggerEvent(name, null); }

        public void TriggerEvent(string name, EventBuilder args)
        {
            StandInLog.stat("DeltaDNA", name + (args == null ? "" : " " + args));
        }
    }

    public class SdkSettings
    {
        public bool DebugMode;
        public bool OnFirstRunSendNewPlayerEvent = true;
        public int BackgroundEventUploadRepeatRateSeconds;
    }

    public class EventBuilder
    {
        readonly List<KeyValuePair<string, object>> prms = new List<KeyValuePair<string, object>>();

        public EventBuilder AddParam(string key, object value)
        {
            prms.Add(new KeyValuePair<string, object>(key, value));
            return this;
        }

        public override string ToString()
        {
            var parts = new List<string>();
            foreach (var p in prms) parts.Add(p.Key + "=" + p.Value);
            return "{" + string.Join(", ", parts) + "}";
        }
    }

    public class ProductBuilder
    {
        readonly List<string> items = new List<string>();

        public ProductBuilder AddRealCurrency(string currency, int amount) { items.Add(amount + " " + currency); return this; }

        public ProductBuilder AddVirtualCurrency(string name, string type, int amount) { items.Add(amount + " " + name + " (" + type + ")"); return this; }

        public override string ToString() { return "[" + string.Join(", ", items) + "]"; }
    }
}
