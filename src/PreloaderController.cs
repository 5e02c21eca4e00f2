/*
 * Drives the preloader scene: check_user asks the game server (through the scene's
 * PreloaderRequestQueue) whether this client may go on; on_response gets the verified json. A
 * server version newer than SharedConfig.version stops with the "game updated" notice; otherwise
 * the missing asset bundles are downloaded (MobileBundleManager.autoload_bundles) with progress on
 * PrealoderGUI, and the main scene is loaded once they are all in.
 */
using System.Collections;
using UnityEngine;

public class PreloaderController : MonoBehaviour
{
    public static PreloaderController instance;

    public string main_scene = "main";

    bool _loading;

    public void Awake()
    {
        instance = this;
        Config.bundles_manager = gameObject.AddComponent<MobileBundleManager>();
    }

    public void Start()
    {
        // The request queue sends the social API's request params, so the API is inited first (Scene.init_api).
        Hashtable vars = new Hashtable();
        vars.Add("network", SharedConfig.social_network);
        socialapi.DORDAVIOSocApi.init(vars);
        check_user();
    }

    public void check_user()
    {
        _loading = false;
        Config.request_queue.add_urgent_command("check_user", new Hashtable() { { "version", SharedConfig.version } });
    }

    public void on_response(string response)
    {
        Hashtable obj = MiniJsonExtensions.hashtableFromJson(response);
        if (obj == null)
            return;

        if (obj.ContainsKey("version") && int.Parse(obj["version"].ToString()) > SharedConfig.version)
        {
            Hashtable prms = new Hashtable();
            prms.Add("title", LanguageManager.get_key("game_updated_title"));
            prms.Add("text", LanguageManager.get_key(Config.is_mobile ? "game_updated_text_mobile" : "game_updated_text"));
            prms.Add("button_text", LanguageManager.get_key("preloader_connection_error_button"));
            PreloaderOfflineDialog.show_dialog(MonoSingleton<PrealoderGUI>.Instance.dialog_container, prms, true);
            return;
        }

        MobileBundleManager bundles = Config.bundles_manager as MobileBundleManager;
        if (bundles != null)
            bundles.autoload_bundles();
        _loading = true;
    }

    public void Update()
    {
        if (!_loading)
            return;

        MobileBundleManager bundles = Config.bundles_manager as MobileBundleManager;
        if (bundles != null)
        {
            MonoSingleton<PrealoderGUI>.Instance.set_progress(bundles.AutoloadProgress, bundles.LoadedBundlesSize, bundles.BundlesToLoadSize);
            if (!bundles.IsLoaded)
                return;
        }

        _loading = false;
        Application.LoadLevel(main_scene);
    }
}
