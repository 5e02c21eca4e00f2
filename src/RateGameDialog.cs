/*
 * Asks the player to rate the game. check_and_show opens it at most once per run, and only when no
 * tutorial is active, the next allowed time has passed, the player has more than 3 PvP battles (4
 * or more) and the rate flag is unset. Rating queues the flag to the server, sets it locally so
 * later checks fail, closes the dialog and opens the app URL.
 */
using System.Collections;
using UnityEngine;

public class RateGameDialog : GenericBaseDialog<RateGameDialog>
{

    public UIButtonMessage close_btn;
    public UIButtonMessage rate_now_btn;
    public UIButtonMessage rate_later_btn;

    public UILabel title;
    public UILabel text_like_game;
    public UILabel text_desc;
    public UILabel text_rate_later;
    public UILabel text_rate_now;

    /// <summary>
    /// Static, so it blocks a second showing for the rest of the process, even after the dialog
    /// closes.
    /// </summary>
    private static bool _showed = false;

	public static string get_prefab_path() {
		return "Dialogs/RateGameDialog";
	}

    public override void Start()
    {
        setup_button(close_btn, "close");
    }

    public override void init_dialog(Hashtable param)
    {
        setup_button(rate_now_btn, "load_url", LanguageManager.get_key("label_rate_game_now"), "text");
        setup_button(rate_later_btn, "close", LanguageManager.get_key("label_rate_game_later"), "text");

        title.text = LanguageManager.get_key("label_rate_game_title");
        text_like_game.text = LanguageManager.get_key("label_like_game");
        text_desc.text = LanguageManager.get_key("label_rate_game_desc");
        text_rate_now.text = LanguageManager.get_key("label_rate_now");
        text_rate_later.text = LanguageManager.get_key("label_rate_later");
    }

    private void load_url()
    {
        Config.request_queue.add_queued_command("update_tutorial_flag", new Hashtable { { "tutorial_flag", "rate_game_flag" } });
        Config.app_user.tutorial_flag |= SharedConfig.rate_game_flag;
        this.close();
        Application.OpenURL(SharedConfig.app_url);
    }

    public override bool IsFullScreen
    {
        get
        {
            return true;
        }
    }

    public static void check_and_show()
    {
        if (_showed == false && !TutorialManager.tutorial_active && SettingsManager.next_rate_dialog_time < Config.scene.server_time && Config.app_user.pvp_battles_number > 3 &&
            (Config.app_user.tutorial_flag & SharedConfig.rate_game_flag) == 0 )
        {
            _showed = true;
            // Pushes the next allowed time 48 * 60 * 60 = 172800 past the current server time.
            SettingsManager.next_rate_dialog_time = Config.scene.server_time + 48 * 60 * 60;
            show_dialog();
        }
        
    }
}
