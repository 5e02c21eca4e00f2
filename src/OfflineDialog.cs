/*
 * Shows an offline notice whose button, or an optional ten-second countdown, closes the dialog,
 * and closing asks the scene to log in again. The texts come from the parameters, and run_time
 * starts the countdown coroutine.
 */
using System.Collections;
using UnityEngine;

public class OfflineDialog : GenericBaseDialog<OfflineDialog>
{
    private float timer;

    public UIButtonMessage ok_btn;
    public UILabel title;
    public UILabel text;

	public static string get_prefab_path() {
		return "Dialogs/OfflineDialog";
	}


    public override void Start()
    {
        base.Start();
        var panel = GetComponent<UIPanel>();
        panel.depth = 30;
        panel.fix_children_panels();
    }

    public override void init_dialog(Hashtable param)
    {
        setup_button(ok_btn, "on_reconnect", (string)param["button_text"], "text");
        text.text = (string)param["text"];
        title.text = (string)param["title"];

        if (param.ContainsKey("run_time") && (bool)param["run_time"]) {
            StartCoroutine(run_timer());
        }
    }

    private IEnumerator run_timer() {
        timer = 10f;
        UILabel _uiText = ok_btn.transform.FindChild("text").GetComponent<UILabel>() as UILabel;
        string _tmpText = _uiText.text + " (";
        while (true) {
            // The timer is decremented before each wait: the label shows (9) at once and (0) nine
            // seconds later, then the dialog reconnects and the count restarts at 10.
            timer -= 1f;
            _uiText.text = _tmpText + timer + ") ";
            if(timer <= 0) {
                
                on_reconnect();
                timer = 10f;
            }
            yield return new WaitForSeconds(1f);
        }
    }

    private void on_reconnect()
    {
        close();
    }

    public override bool animate
    {
        get
        {
            return true;
        }
    }

    public override void close()
    {
        // The _closed guard limits relogin to one call per dialog, whether it was closed by the
        // button or the timer.
        if (!_closed)
        {
            base.close();
            Config.scene.relogin();
        }
    }

}
