/*
 * Keeps a static table of inbox messages keyed by message id. load_inbox rebuilds it from server
 * data, sorter_items reads it oldest first, and the accept and reject handlers remove entries. On
 * accept, the handler looks the message up before removing it, then branches on its numeric type
 * to grant a gift, record a clan bonus or drop all pending join-clan requests. Every method shares
 * the one `_id_to_inbox` table, and remove_all_by_type swaps in a new table rather than editing it
 * in place.
 */
using System;
using System.Collections;
using UnityEngine;

public class InboxManager
{
	public const int TYPE_GIFT = 1;

	public const int TYPE_REQUEST_OPEN_MAP = 4;

	public const int TYPE_REQUEST_OPEN_MAP_RESPONCE = 5;

	public const int TYPE_REQUEST_JOIN_CLAN = 6;

	public const int TYPE_REQUEST_INVITE_CLAN = 7;

	public const int TYPE_PRIVATE_MESSAGE = 8;

	public const int TYPE_TOURNAMENT_WIN = 9;

	public const int TYPE_CLAN_TOURNAMENT_WIN = 10;

	public const int TYPE_CLAN_MEMBER_BOUGHT_GOLD = 11;

	public const int TYPE_CLAN_REQUEST_ACCEPTED = 12;

	private static Hashtable _id_to_inbox;

	static InboxManager()
	{
		_id_to_inbox = new Hashtable();
	}

	public static bool load_inbox(ArrayList items)
	{
		// The table is cleared first so it holds only the latest list; if two items share an id,
		// the later one wins.
		_id_to_inbox.Clear();
		for (int i = 0; i < items.Count; i++)
		{
			Hashtable item_data = items[i] as Hashtable;
			UserInbox userInbox = new UserInbox();
			userInbox.from_json_data(item_data);
			_id_to_inbox[userInbox.id] = userInbox;
		}
		// The result reflects the user's unread count, not how many items were loaded, and an open
		// inbox dialog is refreshed only when that count is positive.
		if (Config.app_user.msg_count > 0)
		{
			GuiManager instance = MonoSingleton<GuiManager>.Instance;
			if (instance.get_current_dialog() is InboxDialog)
			{
				InboxDialog inboxDialog = instance.get_current_dialog() as InboxDialog;
				inboxDialog.update_inbox();
			}
		}
		return Config.app_user.msg_count > 0;
	}

	public static System.Collections.Generic.IEnumerable<UserInbox> sorter_items()
	{
		// The copy is taken when enumeration starts, so changes to the table during iteration do
		// not disturb the sequence being yielded.
		UserInbox[] items = new UserInbox[_id_to_inbox.Count];
		_id_to_inbox.Values.CopyTo(items, 0);
		Array.Sort(items, sort_by_time);
		int i = 0;
		while (i < items.Length)
		{
			yield return items[i];
			i++;
		}
	}

	public static int sort_by_time(UserInbox a, UserInbox b)
	{
		// Ascending order: for times 5 and 3 this returns 1, so the message with time 3 sorts
		// first.
		if (a.time > b.time)
		{
			return 1;
		}
		if (b.time > a.time)
		{
			return -1;
		}
		return 0;
	}

	private static void remove_all_by_type(int type)
	{
		// Entries to keep are copied into a fresh table because removing entries from a Hashtable
		// while enumerating it with foreach throws.
		Hashtable hashtable = new Hashtable();
		foreach (DictionaryEntry item in _id_to_inbox)
		{
			UserInbox userInbox = item.Value as UserInbox;
			if (userInbox.type != type)
			{
				hashtable[item.Key] = userInbox;
			}
		}
		_id_to_inbox = hashtable;
	}

	public static UserInbox get_by_id(int id)
	{
		// A Hashtable indexer returns null for a missing key, so an unknown id yields null rather
		// than throwing.
		return _id_to_inbox[id] as UserInbox;
	}

	private static void remove_inbox(int id)
	{
		if (_id_to_inbox.ContainsKey(id))
		{
			_id_to_inbox.Remove(id);
		}
	}

	public static Hashtable process_local_accept_inbox(Hashtable json, RequestData request_data)
	{
		int id = (int)request_data.data["id"];
		// The message is fetched before it is removed so its type is still known afterwards; an
		// unknown id skips the request and returns null.
		UserInbox by_id = get_by_id(id);
		remove_inbox(id);
		if (by_id == null)
		{
			request_data.skip();
			return null;
		}
		Hashtable hashtable = null;
		switch (by_id.type)
		{
		// Accepting one join-clan request discards every other pending one, and returns before the
		// dialog refresh.
		case 6:
			remove_all_by_type(6);
			return null;
		case 1:
			hashtable = accept_gift_inbox(by_id, json);
			break;
		case 4:
			Debug.Log("OPEN MAP");
			break;
		case 11:
		{
			// The message data names a clan_bonus entry, and the picked drop must contain a "gold"
			// value for tracking.
			string key = by_id.data;
			RewardData rewardData = (SharedConfig.clan_bonus[key] as Hashtable)["reward"] as RewardData;
			Hashtable hashtable2 = Config.reward_manager.get_drop("pick", rewardData);
			string spice = hashtable2["gold"].ToString();
			float price = float.Parse(hashtable2["gold"].ToString());
			StatisticsManager.track_spice_income(spice, "Clan Alies Bonus", price);
			break;
		}
		}
		// The current dialog is refreshed after any handled type except the join-clan case.
		BaseDialog baseDialog = Config.gui_manager.get_current_dialog();
		if ((bool)baseDialog)
		{
			baseDialog.refresh();
		}
		// Stays null for every type except gifts.
		return hashtable;
	}

	public static Hashtable process_local_reject_inbox(Hashtable json, RequestData request_data)
	{
		int id = (int)request_data.data["id"];
		remove_inbox(id);
		// Rejecting only removes the local copy; the server response passes through unchanged.
		return json;
	}

	private static Hashtable accept_gift_inbox(UserInbox inbox, Hashtable json)
	{
		Hashtable resource = SharedConfig.friend_gifts[inbox.data] as Hashtable;
		RewardData reward = resource["reward"] as RewardData;
		// Gifts of type "money" use the reward key for the user's HQ level, for example "level3"
		// at hq_level 3, and all other gifts use "pick".
		Hashtable result = ((!(resource["type"].ToString() == "money")) ? Config.reward_manager.process_reward("pick", reward, json) : Config.reward_manager.process_reward("level" + Config.app_user.hq_level, reward, json));
		if (result.ContainsKey("gold"))
		{
			string gold = result["gold"].ToString();
			float price = float.Parse(result["gold"].ToString());
			StatisticsManager.track_spice_income(gold, "Friends Gifts", price);
		}
		// Resource keys are skipped, and a notice is shown for each rewarded class whose category
		// is "inventory" when the inventory check passes.
		foreach (DictionaryEntry item in result)
		{
			string text = item.Key.ToString();
			if (Config.reward_manager.is_resource(text))
			{
				continue;
			}
			Baseclass baseclass = ObjectBase.class_baseclass_from_name(text);
			if (baseclass != null && !string.IsNullOrEmpty(baseclass.item_category) && baseclass.item_category == "inventory" && ItemsManager.check_inventory_size())
			{
				Config.gui_manager.spawn_notice_text(LanguageManager.get_key("item_is_put_into_inventory", baseclass.name), Color.white);
			}
		}
		return json;
	}

	public static int massage_count
	{
		get
		{
			return Config.app_user.msg_count;
		}
		set
		{
			Config.app_user.msg_count = value;
		}
	}
}
