/*
 * Sends analytics events through AdXTracking, using credentials from SharedConfig.statistic_adx.
 * Init must run before the event methods, since it reads the client id and signature key they all
 * pass. Init also reports the app open at once. Each tracking method maps one game moment to a
 * named event, sometimes with a value such as the user level or the tutorial boost flag.
 */
using System.Security.Cryptography;

namespace Statistics
{
    public class ADXService : StatisticalService<ADXService>
    {
        private string _client_id;
        private string _key;
        private string _itunes_id;

        public static bool is_enabled
        {
            get
            {
                // The cast fails unless the config holds a boolean under "enabled".
                return (bool)SharedConfig.statistic_adx["enabled"];
            }
        }

        public ADXService() 
        {
        }

        public override void Init()
        {
            base.Init();

            _client_id = (string)SharedConfig.statistic_adx["client_id"];
            _key = (string)SharedConfig.statistic_adx["signature_key"];
            _itunes_id = (string)SharedConfig.statistic_adx["itunes_id"];

            AdXTracking.reportAppOpen(_key, _client_id, _itunes_id);
        }

        public void on_launch()
        {
            AdXTracking.SendAdXEvent(_key, _client_id, "Launch", string.Empty, string.Empty);
        }

        public void track_payment(string key, string item_id, float real, int virt)
        {
            // Only the real amount is sent, formatted with two decimals and labelled USD, so 4.5
            // becomes "4.50".
            AdXTracking.SendAdXEvent(_key, _client_id, "Sale", real.ToString("0.00"), "USD");
        }

        public void on_show_payment_widnow()
        {
            AdXTracking.SendAdXEvent(_key, _client_id, "paywindow", string.Empty, string.Empty);
        }

        public void track_tutorial_start()
        {
            AdXTracking.SendAdXEvent(_key, _client_id, "TutorStart", string.Empty, string.Empty);
        }

        public void track_tutorial_finish()
        {
            // Sends "1" when TutorialManager.use_boost is set, otherwise "0".
            AdXTracking.SendAdXEvent(_key, _client_id, "TutorFinish", TutorialManager.use_boost ? "1" : "0", string.Empty);
        }

        public void track_levelup()
        {
            AdXTracking.SendAdXEvent(_key, _client_id, "LevelUp", Config.app_user.level.ToString(), string.Empty);
        }

        public void track_error(string error_text)
        {
            AdXTracking.SendAdXEvent(_key, _client_id, "err", error_text, string.Empty);
        }
    }
}
