/*
 * Holds one player's account state as parsed from a server hashtable, either for the local player
 * (Config.app_user) or for another player being viewed or attacked. from_json_data fills the
 * fields, some from required keys and others from optional ones, and to_json_data writes a subset
 * back. tick is called repeatedly; it counts down the shield, view and attack timers by the whole
 * seconds since the previous tick and refreshes the matching top panel. Static helpers map levels
 * to experience and ranks through the SharedConfig tables, and several of them read
 * Config.app_user directly.
 */
using System;
using System.Collections;
using UnityEngine;

public class User
{
    public const int ROLE_TESTER = 1;
    public const int ROLE_MODERATOR = 2;

	public int id = 0;
	public string user_id = string.Empty;
	public PLong money = 0;
	public PInt gold = 0;
    public PLong bonus_money = 0;
    public PLong bonus_gold = 0;
	public PLong max_money = 1;
	public PInt level = 0;
	public PInt hq_level = 1;
	public PInt exp = 0;
    public PInt shield_time = 0;
    public int disable_shield = 0;
    public int bonus_time_1;
    public int bonus_time_2;
    public int bonus_time_3;
    public PInt props_time = 0;
    public PInt view_time = 0;
	public PInt attack_time = 0;
    public string defence_units;
	public PInt elo_win = 0;
	public PInt elo_lose = 0;
	public PInt rating = 0;
	public PInt max_workers = 2;
	public PInt inventory_size = 0;
    public string token;
    public int msg_count = 0;
	private PInt _used_workers = 0;
	/// <summary>
	/// Realtime seconds, truncated to int, at which tick last ran. It is also set when data is
	/// loaded, so the first tick measures from load time.
	/// </summary>
	private int _last_tick_time = 0;
    public PInt color = -1;
    public string name = "Noname";
    public string race = "human";
    public int clan_id = 0;
    public int level_id = 0;
    private ClanUserBase clan_user;
    public bool attack_ended = false;
    public int tutorial_flag;
    public int role = 0;
    /// <summary>
    /// Defaults to "a" and keeps its earlier value when the payload has no non-null ab_group.
    /// </summary>
    private string _ab_group = "a";
    public int chat_ban_time;
    public int chat_ban_reason;
    private int _daily_gifts_time = 0;

    public string last_drop;
    private int _count_battles = 0;
    /// <summary>
    /// Counter values keyed by name, parsed from the JSON string under "counters" and read through
    /// get_counter.
    /// </summary>
    private Hashtable _counters;
    private int _last_payment_time = 0;
    private int _register_time = 0;
    public string ab_group
    {
        get { return _ab_group; }
    }

    public User()
	{
		gold = 0;
		money = 0;
        // Starting at int.MaxValue means the first check_inbox only records the server's time and
        // does not queue a load.
        _last_inbox_time = int.MaxValue;
        _new_inbox_time = 0;
        _counters = new System.Collections.Hashtable();
	}

    public ClanUserBase ClanUser
    {
        get { return clan_user; }
        set { clan_user = value; }
    }

    public bool has_clan
    {
        // Both conditions are needed: a non-zero clan_id with no ClanUser assigned still reports
        // no clan.
        get { return clan_id != 0 && clan_user != null; }
    }

	public void from_json_data(Hashtable data)
	{
		id = int.Parse(data["id"].ToString());
		user_id = data["user_id"].ToString();
		money = long.Parse(data["money"].ToString());
        max_money = long.Parse(data["max_money"].ToString());
		gold = int.Parse(data["gold"].ToString());
		level = int.Parse(data["level"].ToString());
        hq_level = int.Parse(data["hq_level"].ToString());
		exp = int.Parse(data["exp"].ToString());
        shield_time = int.Parse(data["shield_time"].ToString());
        disable_shield = int.Parse(data["disable_shield"].ToString());
        bonus_time_1 = int.Parse(data["bonus_time_1"].ToString());
        bonus_time_2 = int.Parse(data["bonus_time_2"].ToString());
        bonus_time_3 = int.Parse(data["bonus_time_3"].ToString());
        props_time = int.Parse(data["props_time"].ToString());
        view_time = int.Parse(data["view_time"].ToString());
		attack_time = int.Parse(data["attack_time"].ToString());
		rating = int.Parse(data["rating"].ToString());
		inventory_size = int.Parse(data["inventory_size"].ToString());
        color = int.Parse(data["color"].ToString());

        level_id = data.ContainsKey("level_id") ? int.Parse(data["level_id"].ToString()) : 0;
        
        // defence_units is only read outside MODE_DEPLOY; in deploy mode it keeps whatever value
        // it had.
        if (Config.mode != StageMode.MODE_DEPLOY)
        {
            defence_units = data["defence_units"] == null ? string.Empty : data["defence_units"].ToString();
        }
        name = data["name"] == null ? "Noname" : data["name"].ToString();
        race = data["race"].ToString();
        max_workers = int.Parse(data["max_workers"].ToString());
        // Restarting the tick clock here stops the first tick after a reload from subtracting time
        // that passed before the new timer values arrived.
        _last_tick_time = (int)Time.realtimeSinceStartup;
        if (data.ContainsKey("clan_id"))
        {
            clan_id = int.Parse(data["clan_id"].ToString());
        }

        attack_ended = false;

        if (data.ContainsKey("tutorial_flag"))
        {
            tutorial_flag = int.Parse(data["tutorial_flag"].ToString());
        }

        if (data.ContainsKey("chat_ban_time") && data["chat_ban_time"] != null)
        {
            chat_ban_time = int.Parse(data["chat_ban_time"].ToString());
            chat_ban_reason = int.Parse(data["chat_ban_reason"].ToString());
        }

        // The drop string is kept only when this record belongs to Config.viewer_id; for any other
        // user it is cleared.
        if (data.ContainsKey("last_drop") && user_id == Config.viewer_id) { last_drop = data["last_drop"] == null ? string.Empty : data["last_drop"].ToString(); }
        else { last_drop = string.Empty; }

        if (data.ContainsKey("daily_gifts_time"))
        {
            _daily_gifts_time = int.Parse(data["daily_gifts_time"].ToString());
        }

        if(data.ContainsKey("ab_group") && data["ab_group"] != null)
        {
            _ab_group = data["ab_group"].ToString();
        }

        if(data.ContainsKey("count_battles") && data["count_battles"] != null)
        {
            _count_battles = int.Parse(data["count_battles"].ToString());
        }
        if(data.ContainsKey("register_time") && data["register_time"] != null)
        {
            // last_payment_time is read only inside the register_time check, so without
            // register_time both keep their earlier values.
            _last_payment_time = data["last_payment_time"] == null ? 0 : int.Parse(data["last_payment_time"].ToString());
            _register_time = int.Parse(data["register_time"].ToString());
        }

        if (data.ContainsKey("last_training_time") && data["last_training_time"] != null)
        {
            _last_training_time = int.Parse(data["last_training_time"].ToString());
        }

        if (data.ContainsKey("role") && data["role"] != null)
        {
            role = int.Parse(data["role"].ToString());
        }

        if(data.ContainsKey("last_transaction_level") && data["last_transaction_level"] != null)
        {
            _last_transaction_level = int.Parse(data["last_transaction_level"].ToString());
        }

        if(data.ContainsKey("last_inbox_time") && data["last_inbox_time"] != null)
        {
            // The server's last_inbox_time goes into _new_inbox_time, which check_inbox compares
            // with the time of the last load.
            _new_inbox_time = int.Parse(data["last_inbox_time"].ToString());
        }

        if (data.ContainsKey("token") && data["token"] != null)
        {
            token = data["token"].ToString();
        }

        if(data.ContainsKey("msg_count") && data["msg_count"] != null)
        {
            msg_count = int.Parse(data["msg_count"].ToString());
        }

        // A missing counters key falls back to the JSON text "{}", so the counter table is
        // replaced on every load.
        _counters = MiniJsonExtensions.hashtableFromJson(RtsHash.get_string(data, "counters", "{}"));
	}

	/// <summary>
	/// Writes a subset of the fields back. Token, role, clan, ab group, tutorial and inbox values
	/// are not written, and counters are serialised to a JSON string.
	/// </summary>
	public Hashtable to_json_data()
	{
		Hashtable data = new Hashtable();
		data["id"] = id;
		data["user_id"] = user_id;
		data["money"] = (long)money;
		data["max_money"] = (long)max_money;
		data["gold"] = (int) gold;
		data["level"] = (int)level;
        data["hq_level"] = (int)hq_level;
		data["exp"] = (int)exp;
		data["name"] = name;
		data["shield_time"] = (int)shield_time;
        data["disable_shield"] = disable_shield;
        data["bonus_time_1"] = bonus_time_1;
        data["bonus_time_2"] = bonus_time_2;
        data["bonus_time_3"] = bonus_time_3;
		data["props_time"] = props_time;
		data["view_time"] = (int)view_time;
        data["attack_time"] = (int)attack_time;
        data["rating"] = (int)rating;
        data["inventory_size"] = (int)inventory_size;
        data["defence_units"] = defence_units;
        data["max_workers"] = (int) max_workers;
        data["color"] = (int) color;
        data["race"] = race;
        data["last_drop"] = last_drop;
        data["last_training_attack"] = _last_training_time;
        data["last_transaction_level"] = _last_transaction_level;
        data["counters"] = MiniJsonExtensions.toJson(_counters);

		return data;
	}

    public bool attacking
    {
        get
        {
            return attack_time > 0;
        }
    }

    /// <summary>
    /// Returns def when the name is absent. Otherwise the stored object is cast to T, so for a
    /// value type T must be the exact boxed type or the cast throws InvalidCastException.
    /// </summary>
    public T get_counter<T>(string name, T def)
    {
        if (_counters.ContainsKey(name))
        {
            return (T)_counters[name];
        }
        return def;
    }

    public T get_counter<T>(string name)
    {
        return get_counter<T>(name, default(T));
    }

    public void check_inbox()
    {
        // A load is queued only when the server reports a newer inbox time than the one last
        // recorded. Either way, the server's time becomes the recorded one.
        if (_new_inbox_time > _last_inbox_time)
        {
            Config.request_queue.add_queued_command("load_inbox");
        }
        _last_inbox_time = _new_inbox_time;
    }

    public void check_level_up()
    {
        // Raises level until exp falls below the threshold for the current level. For example,
        // with levels {0, 100, 250} and exp 120 at level 1, exp passes 100 and level becomes 2,
        // then the loop stops because 120 < 250. Past the end of the table the threshold is
        // 9999999, which ends the loop.
        while (exp >= get_exp_for_level(level))
        {
            level++;
        }
    }

    public bool can_get_bonus(string bonus_key)
    {
        // The interval lookup runs before the switch, so the key must exist in
        // SharedConfig.daily_bonuses even to reach the default branch. A bonus is available once
        // its stored time exceeds the interval.
        int interval = (int)((Hashtable)SharedConfig.daily_bonuses[bonus_key])["interval"];
        switch (bonus_key)
        {
            case "bonus_1":
                {
                    return bonus_time_1 > interval;

                }
            case "bonus_2":
                {
                    return bonus_time_2 > interval;

                }
            case "bonus_3":
                {
                    return bonus_time_3 > interval;
                }
            default:
                return false;
        }
    }



    public void tick()
	{
        // Whole seconds between the truncated previous tick time and now. shield_time counts down
        // for every user.
        int time_left = (int)(Time.realtimeSinceStartup - _last_tick_time);
		shield_time -= time_left;

		// Only a user other than Config.app_user runs the view and attack countdowns. The view
		// timer runs only while no attack is in progress, its expiry starts the attack timer, and
		// the attack timer's expiry ends the attack.
		if(user_id != Config.app_user.user_id)
		{
			if(view_time > 0 && attack_time <= 0)
			{
				view_time -= time_left;
                if (view_time <= 0)
                {
                    AttackManager.Instance.start_attack_user_time();
                }
			}

			if(attack_time > 0)
			{
				attack_time -= time_left;
                if (attack_time <= 0)
                {
	                Config.scene.end_attack_user();
                }
			}
			Config.gui_manager.attack_top_panel.refresh();
		}
		else 
		{
			Config.gui_manager.top_panel.refresh();
		}
		_last_tick_time = (int)Time.realtimeSinceStartup;
	}

	/// <summary>
	/// Returns one plus the index of the first rank threshold at or above level, or 1 when there is
	/// none. For example, with rangs {5, 10, 20}, level 7 gives 2, level 20 gives 3 and level 25
	/// gives 1.
	/// </summary>
	public static int rank_by_level(int level)
	{
		int[] rangs = SharedConfig.rangs;
		for(int i = 0; i < rangs.Length; i++)
		{
			if(rangs[i] >= level)
				return i + 1;
		}
		
		return 1;
	}

    public int rank
    {
        get { return rank_by_level(level); }
    }

	public static string rank_title_by_level(int level)
	{
        return LanguageManager.get_key("rang_" + rank_by_level(level) + "_human");
	}

    public string rank_title
    {
        get { return LanguageManager.get_key("rang_" + rank + "_human"); }
    }

	public static bool got_level_up(int added_exp)
	{
        // True when adding added_exp to the local player's exp would reach the threshold for the
        // current level.
        if (Config.app_user.exp + added_exp >= get_exp_for_level(Config.app_user.level))
        {
            return true;
        }
        return false;
	}

	public static int get_exp_for_level(int level)
	{
		int[] levels = SharedConfig.levels;
        // Negative levels and levels past the end of SharedConfig.levels get 9999999 instead of an
        // index error.
        if (levels.Length > level && level >= 0)
			return levels[level];
		else
			return 9999999;
	}

	public static float get_exp_percentage()
	{
		// Gives progress through the current level as a percentage: the span between this level's
		// threshold and the previous one, less the share still needed. For example, with
		// thresholds 200 and 300 and exp 250, 50 of a 100 span is still needed, which gives 50.
		float exp_for_level = User.get_exp_for_level(Config.app_user.level) - User.get_exp_for_level(Config.app_user.level - 1);

        return 100f - User.get_needed_xp() / exp_for_level * 100f;
	}

    public static int get_needed_xp()
    {
        return get_exp_for_level(Config.app_user.level) - Config.app_user.exp;
    }

	public int used_workers
	{
		get
		{
			return _used_workers;
		}
		set
		{
			_used_workers = value;
		}
	}

	/// <summary>
	/// Compares max_workers with WorkerManager.InWorkCount, not with used_workers.
	/// </summary>
	public bool is_worker_awailable
	{
        get { return max_workers > WorkerManager.InWorkCount; }
	}

    public bool is_pve_user
    {
        get { return level_id > 0; }
    }

    public bool is_fake_user
    {
        get
        {
            // Any user_id containing "bot_" anywhere counts as fake.
            return user_id.Contains("bot_");
        }
    }

    public bool is_view_user
    {
        // True when the user is not on a PvE level and view_time is above twice
        // SharedConfig.player_view_time.
        get { return !is_pve_user && view_time > SharedConfig.player_view_time * 2; }
    }

    public int pve_id
    {
        get { return level_id; }
    }

    public bool is_chat_banned
    {
        // The ban holds while the stored ban time is later than the server time from Config.scene.
        get { return chat_ban_time > Config.scene.server_time; }
    }

    public int daily_gifts_time
    {
        get
        {
            return _daily_gifts_time;
        }
    }

    public int pvp_battles_number
    {
        get { return _count_battles; }
        set { _count_battles = value; }
    }
    public int last_payment_time
    {
        get { return _last_payment_time; }
    }
    public int register_time
    {
        get { return _register_time; }
    }
    private int _last_training_time;
    public int last_training_time
    {
        get { return _last_training_time; }
        set {_last_training_time = value;}
    }
    public bool has_free_training
    {
        get
        {
            // Compares whole 86400-second day numbers: training is free while the last training
            // falls on an earlier day than the server time. For example, 172800 and 200000 are
            // both day 2, so the result is false; at 259200 (day 3) it becomes true.
            return _last_training_time / 86400 < Config.scene.server_time / 86400;
            
        }
    }

    private int _last_transaction_level;
    public int last_transaction_level
    {
        get { return _last_transaction_level; }
        set { _last_transaction_level = value; }
    }

    public bool is_tester
    {
        // ROLE_TESTER is one bit of role, so role 3 still counts as a tester because 3 & 1 is 1.
        get { return (role & ROLE_TESTER) > 0; }
    }

    public bool can_change_name
    {
        // The name can change only while the change_name_flag bit is unset in tutorial_flag.
        get { return (tutorial_flag & SharedConfig.change_name_flag) == 0; }
    }

    /// <summary>
    /// The inbox time the server reported on the last from_json_data; check_inbox copies it into
    /// _last_inbox_time.
    /// </summary>
    private int _new_inbox_time;
    /// <summary>
    /// Time of Last loading of inbox
    /// </summary>
    private int _last_inbox_time;
}
