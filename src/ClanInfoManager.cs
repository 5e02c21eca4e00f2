using System;
using System.Collections.Generic;
using System.Collections;
using JsonFx.Json;
using UnityEngine;

public class ClanInfoManager
{
	private static Hashtable _cached_infos	= new Hashtable();
	private static Hashtable _delegates		= new Hashtable();

	public static void load_clan_info(int clan_id, ClanInfoDelegate on_loaded, bool is_reload = false)
	{
		if (_cached_infos.ContainsKey(clan_id) && !is_reload)
		{
			on_loaded(_cached_infos[clan_id] as ClanInfoBase);
			return;
		}

		bool is_in_queue = false;
		Config.request_queue.with_commands("get_clan_info", delegate(RequestData r) {
			if (r.data.ContainsKey("clan_id"))
			{
				int id = int.Parse(r.data["clan_id"].ToString());
				if (clan_id == id)
				{
					is_in_queue = true;
				}
			}
		});

		if (!is_in_queue)
		{
			Config.request_queue.add_queued_command("get_clan_info", new Hashtable() {
				{ "clan_id", clan_id },
			});
			_delegates[clan_id] = on_loaded;
		}
		else
		{
			_delegates[clan_id] = (_delegates[clan_id] as ClanInfoDelegate) + on_loaded;
		}
	}

	public static void load_clan_info(Hashtable clan_data)
	{
		ClanInfoBase clan_info = ClanInfoBase.from_json_data(clan_data);

		ClanManager.update_clan(clan_info.Clan);

		// сделано на предположении что info в кеш не заносится из других мест
		_cached_infos[clan_info.Clan.Id] = clan_info;

		if (_delegates.ContainsKey(clan_info.Clan.Id))
		{
			var d = _delegates[clan_info.Clan.Id] as ClanInfoDelegate;
			// в случае если delegate принадлежит к объекту у которого Ondestroy, то инвокаем только delegate которые не уничтожены
			var delegates = d.GetInvocationList();
			foreach (var del in delegates)
			{
				if (is_valid_delegate(del))
				{
					(del as ClanInfoDelegate)(clan_info);
				}
				else
				{
					Debug.LogWarning("Caught invalid delegate callback!!!");
				}
			}

			_delegates.Remove(clan_info.Clan.Id);
		}
	}

	static bool is_valid_delegate (Delegate del)
	{
		var target = del.Target;
		if (target != null)
		{
			/* Delegate with a MonoBehaviour as target? */
			if (target is MonoBehaviour)
			{
				/* Check whether its destroyed */
				return (target as MonoBehaviour) != null;
			}
			else
			{
				/* The target is some random class; just return it as valid. */
				return true;
			}
		}
		else
		{
			/* Delegate without a target is treated as invalid */
			return false;
		}
	}

	public static bool contains(int clan_id)
	{
		return _cached_infos.ContainsKey(clan_id);
	}

	public static ClanInfoBase get_clan_info(int clan_id)
	{
		return _cached_infos.ContainsKey(clan_id) ? _cached_infos[clan_id] as ClanInfoBase : null;
	}

	public static void syncronize(int clan_id, int server_update_time)
	{
		if (contains(clan_id) && server_update_time > get_clan_info(clan_id).Clan.UpdateTime)
		{
			Config.request_queue.add_queued_command("get_clan_info", new Hashtable() {	{"clan_id", clan_id} });
		}
	}

	public static void check_as_existing(int clan_id)
	{
		if (_cached_infos.ContainsKey(clan_id))
		{
			ClanInfoBase base_data = _cached_infos[clan_id] as ClanInfoBase;
			if (base_data.Clan.IsDeleted)
			{
				_cached_infos.Remove(clan_id);
			}
		}
	}
}
