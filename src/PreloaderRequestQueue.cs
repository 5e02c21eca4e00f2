/*
 * Adapts the request queue to the preloader: platform social API parameters are added to request
 * data, and responses go to PreloaderController's instance. A lost connection opens an offline
 * dialog with a localized title, text and button inside the preloader GUI's dialog container.
 */
using System.Collections;
using UnityEngine;

public class PreloaderRequestQueue : RequestQueue {
    protected override void add_additional_request_data(Hashtable data) {
        // платформенные параметры
        socialapi.DORDAVIOSocApi.api.addRequestParams(data);
    }

    protected override void on_response(string response) {
        PreloaderController.instance.on_response(response);
    }

    protected override void on_connection_lost() {
        Transform container = MonoSingleton<PrealoderGUI>.Instance.dialog_container;
		Hashtable prms = new Hashtable();
		prms.Add("title", LanguageManager.get_key("connection_error_title"));
		prms.Add("text", LanguageManager.get_key("preloader_connection_error_text"));
		prms.Add("button_text", LanguageManager.get_key("preloader_connection_error_button"));
        prms.Add("run_time", true);
		PreloaderOfflineDialog.show_dialog(container, prms, true);
    }
}
