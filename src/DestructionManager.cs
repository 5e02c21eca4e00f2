/*
 * Tracks how much of a defended base has been destroyed during an attack. reset runs first,
 * add_building counts each building, and destroy_building lowers the count and calls recalc.
 * recalc turns the count into a percentage, updates the destruction widget, shows shield notices,
 * and ends the attack once at 100%. stars derives the result from the percentage and the HQ state.
 */
using UnityEngine;

public class DestructionManager
{
    private static int _buildings_count = 0;
    private static int _total_buildings_count = 0;
    public static int walls;
    private static bool _hq_destroyed = false;
    private static int _percents = 0;
    private static int _spawned_shield_notices = 0;
    private static bool _ended = false;


    public static void reset()
    {
        _buildings_count = 0;
        _total_buildings_count = 0;
        walls = 0;
        _hq_destroyed = false;
        _percents = 0;
        _ended = false;
        // A value of 3 blocks both shield notices on the player's own base or a PvE base; 0 allows
        // them.
        _spawned_shield_notices = Config.is_player_user() || Config.current_user.is_pve_user ? 3 : 0;
    }

    public static void add_building()
    {
        _buildings_count ++;
        _total_buildings_count ++;
    }

    public static void destroy_building()
    {

        _buildings_count --;
        recalc();
    }

    public static void destroy_hq()
    {
        _hq_destroyed = true;
        // Without a connected scene the HQ is only flagged, and the percentage waits for the next
        // recalc.
        if (Config.scene.is_connected)
        {
            recalc();
        }
    }

    public static bool hq_destoyed
    {
        get {return _hq_destroyed;}
    }

    public static int percents
    {
        get {return _percents;}
    }

    public static void recalc()
    {
        // An empty base is treated as one building still standing, giving 0% instead of dividing
        // by zero.
        if (_total_buildings_count == 0)
        {
            _total_buildings_count = 1;
            _buildings_count = 1;
        }

        // Integer math rounds the remainder down: 10 total with 3 left gives 70, 3 total with 2
        // left gives 100 - 66 = 34.
        _percents = 100 - _buildings_count * 100 / _total_buildings_count;

        if (Config.gui_manager)
        {
            if (Config.mode == StageMode.MODE_REPLAY)
            {
                Config.gui_manager.replay_panel.destruction.refresh_destruction();
            }
            else if (!Config.is_player_user())
            {
                Config.gui_manager.attack_units_panel.destruction.refresh_destruction();
            }
        }

        if (Config.mode != StageMode.MODE_FRIEND_TRAINING && Config.mode != StageMode.MODE_REPLAY
                                                           && Config.current_user.disable_shield == 0)
        {
            // The 85% check comes first, so jumping past both thresholds shows only that notice;
            // dividing by 3600 turns seconds into hours.
            if (_spawned_shield_notices < 2 && _percents >= 85)
            {
                Config.gui_manager.spawn_notice_text(LanguageManager.get_key("notice_msg_shield_activated", SharedConfig.shield_time_after_attacked[1]/3600), Color.white);
                _spawned_shield_notices = 2;
            }
            else if (_spawned_shield_notices < 1 && _percents >= 40)
            {
                Config.gui_manager.spawn_notice_text(LanguageManager.get_key("notice_msg_shield_activated", SharedConfig.shield_time_after_attacked[0]/3600), Color.white);
                _spawned_shield_notices = 1;
            }
        }

        // _ended ensures the end of the attack is requested only once.
        if(percents == 100 && !_ended)
        {
            _ended = true;
            Config.scene.end_attack_user_delayed();
        }
    }

    public static int stars
    {
        get 
        {
            // The first star needs 50% or the HQ, the second needs both, the third needs 100%; 60%
            // with the HQ standing gives 1, with it destroyed 2.
            return (_percents >= 50 || hq_destoyed ? 1 : 0) + (_percents >= 50 && hq_destoyed ? 1 : 0)
                + (_percents >= 100 ? 1 : 0);
        }
    }
}
