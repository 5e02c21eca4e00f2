/*
 * Reports in-app purchases to Playnomics. Init parses the app id from config, starts the plugin
 * with it and the viewer id, and sends a game start. track_payment sends one IAP transaction
 * holding a virtual "Spice" entry and a real USD entry.
 */
using System;
using PlaynomicsPlugin;

using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

namespace Statistics {
  public class PlaynomicsService : StatisticalService<PlaynomicsService> {
    public static bool is_enabled {
      get { return (bool)SharedConfig.statistic_playnomics["enabled"]; }
    }
    public PlaynomicsService() {}
    public override void Init() {
      base.Init();
      long app_id = long.Parse((string)SharedConfig.statistic_playnomics["app_id"]);
      PlaynomicsPlugin.PlaynomicsInternal.instance.startPlaynomics(app_id, Config.viewer_id);
      PlaynomicsPlugin.PlaynomicsInternal.instance.gameStart(null, null, "vk.com", "web", "Starbattle");
    }
    public void track_payment(string key, string item_id, float real, int virt) {
      TransactionCurrency[] transactionCurrency = new TransactionCurrency[2];
			transactionCurrency[1] = TransactionCurrency.createReal(-real * 0.1f, CurrencyType.CurrencyType_USD);
      transactionCurrency[0] = TransactionCurrency.createVirtual(virt, "Spice");      
      PlaynomicsInternal.instance.transaction(
                         (long)(Int64.MaxValue /*9223372036854775807*/ * UnityEngine.Random.Range(0f, 1f)),
												 TransactionType.TransactionType_IAP, 
                         transactionCurrency, null, null, null
                      ); 
    }
  }
}
