/*
 * Shows the game-update alert at most once per run, when the data carries update_mode and the
 * builder mode is active. During the tutorial the alert is marked shown without appearing.
 */
using sd4;
using System.Collections;
using UnityEngine;

public class GameUpdateManager
{
    private static bool _update_shown = false;

    public static void refresh(Hashtable data)
    {
        if (_update_shown)
            return;

        // The tutorial suppresses the alert for the rest of the session.
        if (TutorialManager.tutorial_active)
        {
            _update_shown = true;
            return;
        }

        // Outside builder mode the flag stays false, so a later refresh can still show it.
        if (!_update_shown && data.ContainsKey("update_mode") && Config.mode == StageMode.MODE_BUILDER)
        {
            Hashtable config = new Hashtable();
            config.Add("title", LanguageManager.get_key("game_update_title"));
            config.Add("text", LanguageManager.get_key("game_update_text"));

            GenericBaseDialog<AlertDialog>.show_dialog(config);
            _update_shown = true;
        }
    }
}
