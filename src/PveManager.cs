/*
 * Tracks single-player levels. The static constructor builds two indexes, by level id and by key,
 * from PveData. load_pve fills in progress from the server, and can_start_pve and
 * can_start_friends gate access. start_pve plays the level's intro: it hides the attack panels,
 * locks the field and shows one dialog per scenario line, each chained through on_close to
 * next_dialog. After the last line it restores the UI and dispatches the level's on_start_event.
 */
using System;
using System.Collections;

public class PveManager {

	private static Hashtable _id_to_pve = new Hashtable();
	private static Hashtable _key_to_pve = new Hashtable();
	private static bool _loaded = false;

	private static string[] scenario;
	private static int scenario_index;

	private static UserPve current_pve = null;

	public static SimpleDelegate on_load;
	public static EventDispatcher events = new EventDispatcher();

	static PveManager() {
		reset();
	}

	/// <summary>
	/// Rebuilds both indexes from static data, so all loaded progress is dropped and loaded turns
	/// false.
	/// </summary>
	public static void reset() {
		_id_to_pve.Clear ();
		_key_to_pve.Clear ();
		_loaded = false;
		foreach (DictionaryEntry en in PveData.data) {
			UserPve userPve = new UserPve(en.Key.ToString(), en.Value as Hashtable);
			_id_to_pve[userPve.level_id] = userPve;
            _key_to_pve[userPve.key] = userPve;
        }
    }
    
	public static UserPve pve_by_id(int level_id) {
		return _id_to_pve[level_id] as UserPve;
    }

	private static SimpleDelegate _on_loaded;
	/// <summary>
	/// Only one callback is kept; a later call replaces an earlier one.
	/// </summary>
	public static void load(SimpleDelegate on_loaded = null) {
		_on_loaded = on_loaded;
		Config.request_queue.add_queued_command("load_pve", null, on_pve_load);
	}

	private static void on_pve_load() {
		_loaded = true;
		if(_on_loaded != null)
			_on_loaded();
	}

	public static void load_pve(ArrayList items, bool all_field) {
		for(int i = 0; i < items.Count; i++) {
			Hashtable ht = items[i] as Hashtable;
			int level_id = int.Parse(ht["level_id"].ToString());
			UserPve userPve = _id_to_pve[level_id] as UserPve;
			// Every item's level_id must match a known level, since the lookup result is used at
			// once.
			userPve.load(ht);
			//set flags on completed friends
			foreach(string f in userPve.friends)
				if(socialapi.FriendsAppList.issetFriendById(f))	
					socialapi.FriendsAllList.getFriendById(f).addFlag(1);

			// Set inside the loop, so an empty list leaves loaded unchanged, while on_load still
			// fires.
			_loaded = true;
		}
		if(on_load != null)
            on_load();
    }

    /// <summary>
    /// True if any single required level is completed, or if there are no requirements. Example:
    /// with require [a, b] and only b completed, the result is true.
    /// </summary>
    public static bool can_start_pve(UserPve pve) {
		foreach(string key in pve.require)
			if ((_key_to_pve[key] as UserPve).completed) return true;
		return (pve.require.Length == 0)?true:false;
    }
    public static bool can_start_friends(UserPve pve) {
		// A need_friends of 0 means no requirement; otherwise the level needs at least that many
		// friend ids.
		if ((int)pve.need_friends == 0)
			return true;
		return ((int)pve.need_friends <= pve.friends.Length);
	}


	//properties
	public static bool loaded {
		get { return _loaded; }
		set{ _loaded = value; }
	}
	/// <summary>
	/// Adds the stars of every known level.
	/// </summary>
	public static int current_stars {
		get {
			int total_stars = 0;
			foreach(DictionaryEntry en in _id_to_pve) {
				UserPve userPve = en.Value as UserPve;
					total_stars += (int)userPve.stars;
			}
			return total_stars;
		}
	}

	// In level order, as the old runtime's Hashtable gave its small int keys (the tutorial's level list stops after level 5).
	public static System.Collections.Generic.IEnumerable<UserPve> all_pves() {
		var ids = new ArrayList(_id_to_pve.Keys);
		ids.Sort();
		foreach(object id in ids) 
			yield return _id_to_pve[id] as UserPve;
	}

	public static void start_pve(int id) {
		current_pve = pve_by_id(id);
		scenario_index = 0;
		// An unknown id gives null from the lookup, so no scenario starts and the UI stays as it
		// is.
		scenario = current_pve != null ? current_pve.scenario : null;
	// The panels stay hidden and the field stays locked until the last scenario dialog closes.
	if (scenario != null) {
			Config.gui_manager.attack_player_panel.gameObject.SetActive(false);
			Config.gui_manager.attack_units_panel.gameObject.SetActive(false);
			Config.gui_manager.resources_panel.gameObject.SetActive(false);
			Config.gui_manager.attack_bottom_panel.gameObject.SetActive(false);
			Config.field.lock_field();
			show_dialog();
		}
	}

	private static void show_dialog() {
		// Lines whose key starts with "f" are shown without the "man" option; all others set it.
		if(scenario[scenario_index].StartsWith("f")) {
			Hashtable param = new Hashtable();
			param.Add("text", LanguageManager.get_key(scenario[scenario_index]));
			param.Add("on_close", new SimpleDelegate(next_dialog));
			param.Add("animate", true);
			param.Add("side", UIAnchor.Side.Bottom);
			GenericBaseDialog<NotifyDialog>.show_dialog(param);
		} else {
			Hashtable param = new Hashtable();
			param.Add("text", LanguageManager.get_key(scenario[scenario_index]));
			param.Add("on_close", new SimpleDelegate(next_dialog));
			param.Add("animate", true);
			param.Add("man", true);
			param.Add("side", UIAnchor.Side.Bottom);
			GenericBaseDialog<NotifyDialog>.show_dialog(param);
		}
	}

	private static void next_dialog() {
		// Pre-increment moves to the next line first. Example: with 3 lines, closing the dialog at
		// index 2 makes it 3, which ends the scenario.
		if((++scenario_index) < scenario.Length) {
			show_dialog();
		} else {
			end_start_scenario();
		}
	}

	private static void end_start_scenario() {
		Config.gui_manager.attack_player_panel.gameObject.SetActive(true);
		Config.gui_manager.attack_units_panel.gameObject.SetActive(true);
		Config.gui_manager.resources_panel.gameObject.SetActive(true);
		Config.gui_manager.attack_bottom_panel.gameObject.SetActive(true);
		Config.field.unlock_field();

		try_dispatch_on_start_event();
    }

	private static void try_dispatch_on_start_event() {
		// The event is dispatched only when the level sets a non-empty on_start_event.
		string on_start_event = current_pve.on_start_event;
		if (!string.IsNullOrEmpty (on_start_event)) {
			PveEvent event_obj = new PveEvent (on_start_event, current_pve);
			events.dispatchEvent (event_obj);
		}
    }
}
