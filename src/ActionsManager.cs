using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Timed promo actions ("heroweek", "temp_instability", "relic_abundance", "specialoffers"...).
/// SharedConfig.actions describes them ({id, name, prefab_path, desc[, hidden]}); the server's
/// "actions" key says when they run: {id or name: {start_time, end_time}} or {id or name: end_time}.
/// </summary>
public class ActionsManager : Singleton<ActionsManager>
{
	private class ActionTime
	{
		public int start_time;
		public int end_time;
	}

	private readonly Dictionary<string, ActionTime> _times = new Dictionary<string, ActionTime>();
	private bool _any_active;
	private bool _shown;

	private static int now
	{
		get { return Config.scene != null ? Config.scene.server_time : 0; }
	}

	public void load_data(Hashtable actions)
	{
		_times.Clear();
		if (actions != null)
		{
			foreach (DictionaryEntry entry in actions)
			{
				ActionTime time = new ActionTime();
				Hashtable data = entry.Value as Hashtable;
				if (data != null)
				{
					time.start_time = data["start_time"] != null ? Convert.ToInt32(data["start_time"]) : 0;
					time.end_time = data["end_time"] != null ? Convert.ToInt32(data["end_time"]) : 0;
				}
				else if (entry.Value != null)
				{
					time.end_time = Convert.ToInt32(entry.Value);
				}
				string key = entry.Key.ToString();
				_times[key] = time;
				Hashtable config = find_config(key);
				if (config != null)
				{
					_times[config["id"].ToString()] = time;
					_times[config["name"].ToString()] = time;
				}
			}
		}
		refresh();
	}

	private static Hashtable find_config(string id_or_name)
	{
		if (SharedConfig.actions == null)
		{
			return null;
		}
		foreach (DictionaryEntry entry in SharedConfig.actions)
		{
			Hashtable data = entry.Value as Hashtable;
			if (data != null && data["id"] != null && data["name"] != null
				&& (data["id"].ToString() == id_or_name || data["name"].ToString() == id_or_name || entry.Key.ToString() == id_or_name))
			{
				return data;
			}
		}
		return null;
	}

	private bool is_active_key(string key)
	{
		ActionTime time;
		return _times.TryGetValue(key, out time) && time.start_time <= now && now < time.end_time;
	}

	public bool is_active(string name)
	{
		return is_active_key(name);
	}

	public bool is_active(int id)
	{
		return is_active_key(id.ToString());
	}

	/// <summary>
	/// Whether any action that the events dialog lists (not hidden) is running.
	/// </summary>
	public bool is_any_action_active()
	{
		if (SharedConfig.actions == null)
		{
			return false;
		}
		foreach (DictionaryEntry entry in SharedConfig.actions)
		{
			Hashtable data = entry.Value as Hashtable;
			if (data == null || data["id"] == null || (data.ContainsKey("hidden") && Convert.ToBoolean(data["hidden"])))
			{
				continue;
			}
			if (is_active_key(data["id"].ToString()))
			{
				return true;
			}
		}
		return false;
	}

	public int action_end_time_in_sec(string name)
	{
		ActionTime time;
		return _times.TryGetValue(name, out time) ? Math.Max(0, time.end_time - now) : 0;
	}

	public int action_end_time_in_sec(int id)
	{
		return action_end_time_in_sec(id.ToString());
	}

	/// <summary>
	/// Updates the HUD when an action started or ended.
	/// </summary>
	public void refresh()
	{
		bool active = is_any_action_active();
		if (active != _any_active)
		{
			_any_active = active;
			if (Config.gui_manager != null && Config.gui_manager.resources_panel != null)
			{
				Config.gui_manager.resources_panel.refresh();
			}
		}
	}

	/// <summary>
	/// After login: shows the running actions once per session (not during the tutorial).
	/// </summary>
	public void on_start()
	{
		refresh();
		if (_shown || TutorialManager.tutorial_active || !is_any_action_active())
		{
			return;
		}
		_shown = true;
		GenericBaseDialog<EventsDialog>.show_dialog(null);
	}

	public void on_tutorial_end()
	{
		on_start();
	}
}
