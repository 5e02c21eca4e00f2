/*
 * Warns that the base is under attack and counts down to a deadline. When the player presses OK,
 * or the countdown passes zero, it closes the dialog and calls Config.scene.relogin. Start raises
 * the dialog's panel depth to 30 and applies it to child panels.
 */
using System.Collections;
using UnityEngine;

public class UnderAttackDialog : GenericBaseDialog<UnderAttackDialog>
{
    public static string get_prefab_path()
    {
        return "Dialogs/UnderAttackDialog";
    }

    public override void Start()
    {
        base.Start();
        UIPanel panel                   = GetComponent<UIPanel>();
        // In NGUI a higher depth draws on top, so 30 places this dialog above panels with lower
        // depth.
        panel.depth                     = 30;
        panel.fix_children_panels();
    }

    public UIButtonMessage ok_btn;
    public UIButtonMessage close_btn;

    public UILabel title;
    public UILabel text;
    public UILabel timer;
    double _total_time;

    public override void init_dialog(Hashtable param)    
    {
        setup_button(ok_btn, "on_ok", LanguageManager.get_key("under_attack_dialog_button"), "text");
        title.text  = LanguageManager.get_key("under_attack_dialog_title");
        text.text   = LanguageManager.get_key("under_attack_dialog_text");
        // If view_time is positive or attack_time is 0, the deadline is view_time plus
        // player_attack_time plus 10. Otherwise it is attack_time plus 10; for example,
        // attack_time 120 gives 130 seconds.
        if((int)Config.app_user.view_time > 0 || (int)Config.app_user.attack_time == 0)
            _total_time = (int)Config.app_user.view_time + SharedConfig.player_attack_time + 10;
        else
            _total_time = (int)Config.app_user.attack_time + 10;
    }

    void Update()
    {
        // Counts down by frame time, and the first frame below zero triggers on_ok.
        _total_time = _total_time - Time.deltaTime;
        if(_total_time >= 0)
            timer.text  = StringHelper.seconds_to_time((float)_total_time, 4);
        else
            on_ok();
    }

    void on_ok()
    {
        // Closes the dialog before calling relogin.
        close();
        Config.scene.relogin();
    }

    public override bool animate
    {
        get { return true; }
    }
}
