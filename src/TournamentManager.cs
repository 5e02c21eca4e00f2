/*
 * Holds the player's view of the current tournament: the leaderboard, the player's own entry and
 * which configured tournament is active. load_tournament stores a one-shot callback and queues an
 * urgent get_tournament request; load_response then builds the user list and the player's entry,
 * runs that callback, and matches the active tournament id against SharedConfig.tournaments.
 * Gameplay score changes go through add_user_value and set_user_value, which only touch the
 * player's entry when the active tournament's type matches. Remaining time is _time_end minus the
 * server time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TournamentManager
{
    /// <summary>
    /// These values are compared with the active tournament's "type" entry in add_user_value and
    /// set_user_value.
    /// </summary>
    public const string TYPE_RATING = "rating";
    public const string TYPE_MONEY = "money";
    public const string TYPE_WIN = "win";
    public const string TYPE_POINTS = "points";

    private static List<TournamentUser> _users;
    private static TournamentUser _player_user;
    private static SimpleDelegate _on_loaded;
    private static Hashtable _active_tournament;
    private static int _time_end;

    public static void load_tournament(SimpleDelegate on_loaded)
    {
        _on_loaded = on_loaded;
        Config.request_queue.add_urgent_command("get_tournament", null, null);
    }

    public static List<TournamentUser> get_users()
    {
        return _users;
    }

    public static TournamentUser player_user()
    {
        return _player_user;
    }

    public static int seconds_left
    {
        get
        {
            // Not clamped, so after the end the result goes negative, which tournament_active
            // reads as inactive. Before any tournament is matched, _time_end is 0, so this is
            // negative for any positive server time.
            return _time_end - Config.scene.server_time;
        }
    }

    public static bool tournament_active
    {
        get { return seconds_left > 0; }
    }

    public static void add_user_value(string type, int value)
    {
        // Reads active_tournament directly, so it must be set whenever _player_user is. The type
        // check turns score for other tournament kinds into a no-op.
        if (_player_user != null && active_tournament["type"].ToString() == type)
        {
            _player_user.value += value;
        }
    }

    public static void set_user_value(string type, int value)
    {
        if (_player_user != null && active_tournament["type"].ToString() == type)
        {
            _player_user.value = value;
        }
    }

    public static bool is_active(string key)
    {
        return tournament_active && ((active_tournament["key"] as string) == key);
    }

    /// <summary>
    /// Computes (current_user HQ level − app_user HQ level + 2) × (stars + 2), floored at 0. For
    /// example, levels 5 and 4 with 3 stars give 3 × 5 = 15; when current_user's level is two or
    /// more below, the result is 0.
    /// </summary>
    public static int get_points_for_pvp(int stars = 3)
    {
        return Mathf.Max(0, (Config.current_user.hq_level + 2 - Config.app_user.hq_level) * (stars + 2));
    }

    public static Hashtable active_tournament
    {
        get
        {
            return _active_tournament;
        }
    }

    public static Hashtable tournament_by_key(string key)
    {
        return SharedConfig.tournaments[key] as Hashtable;
    }

    public static int get_reward_for_place(int place)
    {
        return active_tournament != null ? get_reward_for_place(active_tournament["key"].ToString(), place) : 0;
    }

    /// <summary>
    /// Parses the prize keys as place thresholds, sorts them ascending and uses the first threshold
    /// not below the place, so each key covers every place up to itself. With keys 1, 3 and 10,
    /// place 2 uses key 3, and place 11 matches nothing and returns the fixed 100. The gold amount
    /// is the "gold" entry of what reward_manager.get_drop returns for that threshold's RewardData.
    /// </summary>
    public static int get_reward_for_place(string tournament_key, int place)
    {
        var prizes = tournament_by_key(tournament_key)["prizes"] as Hashtable;

        var places = new List<int>();
        foreach (string key in prizes.Keys)
        {
            places.Add(int.Parse(key));
        }

        // Hashtable key order is not defined, so this ascending sort is what makes the first-match
        // loop pick the smallest fitting threshold.
        places.Sort(delegate(int a, int b)
        {
            if (a > b) return 1;
            else if (a < b) return -1;
            return 0;
        });

        for (int i = 0; i < places.Count; i++)
        {
            if (places[i] >= place)
            {
                var reward = (prizes[places[i].ToString()] as Hashtable)["reward"] as RewardData;
                var reward_item = Config.reward_manager.get_drop("pick", reward, 1f);
                return (int)reward_item["gold"];
            }
        }
        return 100;
    }

    /// <summary>
    /// The two branches are independent: the leaderboard branch needs tournament_users, the
    /// activation branch needs active_tournament, and a response may carry either.
    /// </summary>
    public static void load_response(Hashtable data)
    {
        if (data.ContainsKey("tournament_users"))
        {
            _player_user = new TournamentUser();

            _player_user.user_id = Config.viewer_id.ToString();
            _player_user.user_name = Config.app_user.name;
            _player_user.delta = 0;
            _player_user.level = Config.app_user.level;
            if (Config.app_user.has_clan)
            {
                _player_user.clan_id = Config.app_user.clan_id;
                _player_user.clan_name = Config.app_user.ClanUser.ClanName;
                _player_user.clan_icon = Config.app_user.ClanUser.clan_icon;
            }

            if (data.ContainsKey("user_tournament_data"))
            {
                Hashtable user_tournament = data["user_tournament_data"] as Hashtable;
                _player_user.value = int.Parse(user_tournament["value"].ToString());
            }
            else
            {
                // With no saved entry the value stays unset and a placeholder place from 9000 to
                // 10999 is given; it is overwritten below if the player appears in the list.
                _player_user.place = 10000 + UnityEngine.Random.Range(-1000, 1000);
            }

            _users = new List<TournamentUser>();
            var users = data["tournament_users"] as ArrayList;
            // Tracks the lowest value on the board, which is used below to estimate a place for a
            // player who is not on it.
            var min = Int32.MaxValue;
            foreach (Hashtable user in users)
            {
                var tour_user = new TournamentUser();
                tour_user.from_hash(user);
                min = Mathf.Min(min, tour_user.value);
                if (tour_user.user_id == Config.viewer_id.ToString())
                {
                    _player_user.place = tour_user.place;
                }

                _users.Add(tour_user);
            }

            // A place still 0 here is treated as off-board. The estimate starts at 41 and adds up
            // to 20000 in proportion to how far the player's value falls short of the board
            // minimum: value 50 against a minimum of 200 gives 41 + 0.75 × 20000 = 15041, and a
            // value at or above the minimum gives 41.
            if (_player_user.place == 0)
            {
                _player_user.place = 41 + (int)((1f - Mathf.Min((float)_player_user.value / (float)min, 1f)) * 20000f);
            }

            // Cleared after one call, so each load_tournament is paired with at most one
            // notification.
            if (_on_loaded != null)
            {
                _on_loaded();
                _on_loaded = null;
            }
        }

        if (data.ContainsKey("active_tournament"))
        {
            var data_tournament = data["active_tournament"] as Hashtable;
            var tournament_id = int.Parse(data_tournament["id"].ToString());
            // Scans the configured tournaments for a matching id; the matching config table itself
            // is stored and gets end_time and its config key written into it.
            foreach (DictionaryEntry dict_item in SharedConfig.tournaments)
            {
                var tournament = dict_item.Value as Hashtable;
                var _id = int.Parse(tournament["id"].ToString());
                if (_id == tournament_id)
                {
                    _active_tournament = tournament;
                    _active_tournament["end_time"] = data_tournament["end_time"];
                    _active_tournament["key"] = dict_item.Key;
                    _time_end = int.Parse(data_tournament["end_time"].ToString());
                    break;
                }
            }
        }
        else if (!is_tournament_active)
        {
            //Hide button if no tournament
            turn_off_tournmanet_button();
        }
    }

    /// <summary>
    /// Hides both the tournament button and its label, so the GUI bottom right panel must already
    /// exist.
    /// </summary>
    private static void turn_off_tournmanet_button()
    {
        Config.gui_manager.bottom_right_panel.btn_tournament.gameObject.SetActive(false);
        Config.gui_manager.bottom_right_panel.label_tournament.gameObject.SetActive(false);
    }

    /// <summary>
    /// Unlike tournament_active, this only checks that a tournament was matched, not whether any
    /// time is left.
    /// </summary>
    public static bool is_tournament_active
    {
        get { return _active_tournament != null; }
    }

}
