/*
 * Shows an offline notice for the preloader, managed outside the normal dialog flow. show_dialog
 * creates it under the given container and keeps the single open instance in opened_dialog. A
 * later show_dialog call is ignored while one is open, unless force closes it first. With run_time
 * the button shows a ten-second countdown that closes the dialog, and closing then calls
 * PreloaderController.check_user; without run_time the button is hidden.
 */
using System.Collections;
using UnityEngine;

public class PreloaderOfflineDialog : BaseGuiElement {
    public UIButtonMessage ok_btn;
    public UILabel title;
    public UILabel text;

    private float timer;

    private bool _use_timer;

    public static PreloaderOfflineDialog opened_dialog;

	public static string get_prefab_path() {
        return "Dialogs/PreloaderOfflineDialog";
	}


    public override void Start()
    {
        UIPanel panel = GetComponent<UIPanel>();
        panel.depth = 30;
        panel.fix_children_panels();
    }

    public void init_dialog(Hashtable param)
    {
        // A null table becomes empty, so the labels and the button text all receive null.
        if (param == null)
            param = new Hashtable();
        setup_button(ok_btn, "on_reconnect", (string)param["button_text"], "text");
        text.text = (string)param["text"];
        title.text = (string)param["title"];

        if (param.ContainsKey("run_time") && (bool)param["run_time"]) {
            _use_timer = true;
            StartCoroutine(run_timer());
        } else {
            ok_btn.gameObject.SetActive(false);
        }
    }

    private IEnumerator run_timer() {
        timer = 10f;
        UILabel _uiText = ok_btn.transform.FindChild("text").GetComponent<UILabel>() as UILabel;
        string _tmpText = _uiText.text + " (";
        while (true) {
            timer -= 1f;
            // The label shows (9) at once and (0) nine seconds later, when the dialog closes and
            // the count restarts from 10.
            _uiText.text = _tmpText + timer + ")";
            if(timer <= 0) {
                
                on_reconnect();
                timer = 10f;
            }
            yield return new WaitForSeconds(1f);
        }
    }

    protected void on_reconnect()
    {
        close();
    }


    public static void show_dialog(Transform dialog_container,Hashtable param = null, bool force=false)
    {
        if (force) {
            close_all();
        }
        if (opened_dialog != null)
            return;
        GameObject dialog_object = ResourcesManager.GetInstatinatedPrefab(get_prefab_path());
		dialog_object.transform.parent = dialog_container;
		dialog_object.transform.localScale = Vector3.one;
		dialog_object.transform.localPosition = Vector3.zero;

		opened_dialog = dialog_object.GetComponent<PreloaderOfflineDialog>();
		opened_dialog.init_dialog(param);
    }

    public static void close_all() {
		if (opened_dialog != null)
            opened_dialog.close();
    }

    public void close()
    {
        if (_use_timer)
        {
            PreloaderController.instance.check_user();
        }

        // The static reference is cleared only when it points at this instance, so closing another
        // instance leaves the tracked one in place.
        if (opened_dialog == this)
            opened_dialog = null;
        Destroy(gameObject);
    }
}
