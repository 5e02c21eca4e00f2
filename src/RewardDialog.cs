/*
 * Shows a reward message whose title, text and button label are localized from the parameters,
 * with an optional count. Both buttons close it, and close runs the optional on_close callback
 * once before the base close.
 */
using System.Collections;
using UnityEngine;

public class RewardDialog : GenericBaseDialog<RewardDialog>
{
    public UIButtonMessage close_btn;
    public UIButtonMessage ok_btn;

    public UILabel title;
    public UILabel description;
    public UILabel reward_text;

    private SimpleDelegate _on_close;

	public static string get_prefab_path() {
		return "Dialogs/RewardDialog";
	}

    public override void init_dialog(Hashtable param)
    {
        base.init_dialog(param);
        setup_button(close_btn, "close");
         
        string ltitle = RtsHash.get_string(param, "title");
        string ldesc = RtsHash.get_string(param, "text");
        string button = RtsHash.get_string(param, "ok_label");

        title.text = LanguageManager.get_key(ltitle);
        description.text = LanguageManager.get_key(ldesc);
        // Without count, the label keeps its prefab text.
        if (param.ContainsKey("count"))
        {
            reward_text.text = param["count"].ToString();
        }

        if (param.ContainsKey("on_close"))
        {
            _on_close = param["on_close"] as SimpleDelegate;
        }

        setup_button(ok_btn, "close", LanguageManager.get_key(button), "text");
    }

    public override void play_open_sound() {
        SoundManager.Instance.play("gui/congrat");
    }

    public override void close()
    {
        // _closed is checked before base.close, so repeated closes do not call the callback again.
        if (!_closed && _on_close != null)
        {
            _on_close();
        }
        base.close();
    }
}
