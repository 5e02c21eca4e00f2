/*
 * Holds a static clan list rebuilt from each clan_list response and fires OnClanListLoaded before
 * setting loaded. It checks every listed clan against the clan info cache. It avoids queuing a
 * clan_list request that matches one already queued, and it swaps in fresh data for single clans.
 * Clan events are passed on to the chat server as clan actions.
 */
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;
using UnityEngine;

public class ClanManager
{
	private static List<ClanItemBase> _clans = new List<ClanItemBase>();

	public static SimpleDelegate OnClanListLoaded;
	public static bool loaded = false;

	public static void load_clans_all(Hashtable clans_list)
	{
		// Cleared first so the list holds only the latest response; null input leaves it empty but
		// still fires the event.
		_clans.Clear();
		if (clans_list != null)
		{
			foreach (DictionaryEntry _clan in clans_list)
			{
				Hashtable c     = _clan.Value as Hashtable;
				ClanItemBase ci = ClanItemBase.from_json_data(c);
				_clans.Add(ci);

				// если клан существует то проверяем его кеш и при необходимости удаляем устаревшие данные
				ClanInfoManager.check_as_existing(ci.Id);
			}
		}

		// расслылаем событие
		if (OnClanListLoaded != null)
		{
			// Handlers run before loaded is set, so on the first load they still see loaded as
			// false.
			OnClanListLoaded();
		}

		loaded = true;
	}

	public static IEnumerable all_clans()
	{
		foreach (ClanItemBase clan in _clans)
		{
			yield return clan;
		}
	}

	public static void update_clan_list()
	{
		send_clan_list_request(null);
	}

	public static void update_clan_list(string name)
	{
		var data = new Hashtable();
		data.Add("name", name);
		send_clan_list_request(data);
	}

	private static void send_clan_list_request(Hashtable data)
	{
		bool is_in_queue = false;

		string name = data != null && data.ContainsKey("name") ? data["name"].ToString() : null;
		// A named request matches a queued one with the same name; an unnamed request matches a
		// queued one that has no name key.
		Config.request_queue.with_commands("clan_list", delegate(RequestData r) {
			if (r.data.ContainsKey("name"))
			{
				if (r.data["name"].ToString() == name)
				{
					is_in_queue = true;
				}
			}
			else if (name == null)
			{
				is_in_queue = true;
			}
		});

		if (!is_in_queue)
		{
			Config.request_queue.add_queued_command("clan_list", data);
		}
	}

	public static void update_clan (ClanItemBase clan) 
	{
		// Only clans already in the list are replaced, and the new entry moves to the end; unknown
		// ids are ignored.
		ClanItemBase ci = _clans.Find(obj => obj.Id == clan.Id);
		if (ci != null)
		{
			_clans.Remove(ci);
			_clans.Add(clan);
		}
	}

	public static void process_clan_event (Hashtable ev) 
	{
		MonoSingleton<ChatManager>.Instance.send_clan_action(ev);
	}
}
