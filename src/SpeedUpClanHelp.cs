/*
 * A one-button confirmation dialog. init_dialog fills the title, the description and an optional
 * icon from the parameter table. It labels the button with the "gold" value when that key exists,
 * or with the localized "OK" otherwise. Pressing the button invokes the optional callback and then
 * closes all dialogs.
 */
using System.Collections;
using UnityEngine;

public class SpeedUpClanHelp : GenericBaseDialog<SpeedUpClanHelp>
{
    public static string get_prefab_path()
    {
        return "Dialogs/SpeedUpClanHelpDialog";
    }

    public UIButtonMessage  close_btn;
    public UIButtonMessage  buy_btn;
    public UILabel          text;                   
    public UILabel          title;                  
    public IconInstaller    icon;
    SimpleDelegate          _callback;
    public UILabel          button_text;

    public override void Start()
    {
        setup_button(close_btn, "close");
    }
     
    public override void init_dialog(Hashtable param)
    {
        // The callback may be absent or of another type; it is then null and on_buy skips it.
        _callback                   = param["callback"] as SimpleDelegate;

        if(param.ContainsKey("gold"))
            setup_button(buy_btn, "on_buy", param["gold"].ToString(),  "text");
        else
            setup_button(buy_btn, "on_buy", LanguageManager.get_key("OK"),  "text");
        // "description" and "title" must be present, since calling ToString on the null that
        // Hashtable returns for a missing key throws.
        text.text                   = param["description"].ToString();
        title.text                  = param["title"].ToString();
        // A Hashtable returns null for a missing key, so omitting "icon" simply skips the icon.
        if(param["icon"] != null)
        {
            icon.PixelPrefect();
            icon.SetupIcon(param["icon"].ToString(), Config.gui_manager.icons_atlas);
        }
        // Only the key's presence matters; any value, even false, hides the close button.
        if(param.ContainsKey("hide_close"))
        {
            close_btn.gameObject.SetActive(false);
        }
    }

    void on_buy()
    {
        if(_callback != null)
            _callback();
        close_all();
    }
}
