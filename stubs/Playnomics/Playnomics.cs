// Stand-in for the Playnomics analytics plugin: analytics can't be reached here, so events are logged to StandInLog.events.
namespace Playnomics
{
    internal static class PlaynomicsNamespace { }
}

namespace Playnomics.SDK
{
    internal static class PlaynomicsSdkNamespace { }
}

namespace PlaynomicsPlugin
{
    public enum CurrencyType { CurrencyType_USD }

    public enum TransactionType { TransactionType_IAP }

    public class TransactionCurrency
    {
        readonly string text;
        TransactionCurrency(string t) { text = t; }

        public static TransactionCurrency createReal(float value, CurrencyType type)
        {
            return new TransactionCurrency(value.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + type);
        }

        public static TransactionCurrency createVirtual(float value, string name)
        {
            return new TransactionCurrency(value.ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + name);
        }

        public override string ToString() { return text; }
    }

    public class PlaynomicsInternal
    {
        public static readonly PlaynomicsInternal instance = new PlaynomicsInternal();

        public void startPlaynomics(long appId, string userId) { StandInLog.stat("Playnomics", "start app=" + appId + " user=" + userId); }

        public void gameStart(string sessionId, string instanceId, string site, string type, string gameId)
        {
            StandInLog.stat("Playnomics", "game start " + site + " " + type + " " + gameId);
        }

        public void transaction(long transactionId, TransactionType type, TransactionCurrency[] currencies, string itemId, string quantity, string otherUserId)
        {
            StandInLog.stat("Playnomics", "transaction " + transactionId + " " + type + " [" + string.Join<TransactionCurrency>(", ", currencies) + "]");
        }
    }
}
