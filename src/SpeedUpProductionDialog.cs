/*
 * Offers to finish a building's upgrade for gold. The price comes from the building's
 * get_finish_gold_cost and is rewritten in Update whenever the building's progress changes. Update
 * also closes all dialogs as soon as the building is missing or no longer upgrading. The buy
 * button runs the caller's callback and then closes all dialogs.
 */
using System.Collections;
using UnityEngine;

public class SpeedUpProductionDialog : GenericBaseDialog<SpeedUpProductionDialog>
{
    public static string get_prefab_path()
    {
        return "Dialogs/SpeedUpProductionDialog";
    }

    public UIButtonMessage  close_btn;
    public UIButtonMessage  buy_btn;
    public UILabel          text;
    public UILabel          title;                   
    public IconInstaller    icon;
    SimpleDelegate          _callback;
    BuildingBase            _blb_to_finish;
    public UILabel          button_text;
    /// <summary>
    /// Progress value seen on the last price update; it starts at 0, so the first Update with
    /// nonzero progress rewrites the price.
    /// </summary>
    float                   _progress;

    public override void Start()
    {
        setup_button(close_btn, "close");
    }

    public override bool animate
    {
        get { return true; }
    }

    public override void init_dialog(Hashtable param)
    {
        // "building" must be a BuildingBase, because its finish cost is read straight away.
        _blb_to_finish              = param["building"]  as BuildingBase;
        _callback                   = param["callback"]  as SimpleDelegate;
        setup_button(buy_btn, "on_buy", _blb_to_finish.get_finish_gold_cost().ToString(),  "text");
        text.text                   = param["description"].ToString();
        title.text                  = param["title"].ToString();
        
        if(param["icon"] != null)
        {
            icon.PixelPrefect();
            icon.depth  = 3;
            icon.SetupIcon(param["icon"].ToString(), Config.gui_manager.icons_atlas);
        }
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

    void on_finish_build()
    {
        close_all();
    }

    void Update()
    {
        // Covers an upgrade that ends while the dialog is open: the dialog then closes itself and
        // every other dialog.
        if(_blb_to_finish == null || !_blb_to_finish.is_upgrading)
        {
            on_finish_build();            
            return;
        }
        // An exact comparison, so the price text is only rewritten on frames where progress
        // actually changed.
        if(_progress != _blb_to_finish.progress)
        {
            button_text.text    = _blb_to_finish.get_finish_gold_cost().ToString();
            _progress           = _blb_to_finish.progress;
        }
    }

    public override void play_open_sound()
    {
        SoundManager.Instance.play("gui/warning");
    }
}
