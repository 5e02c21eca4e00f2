using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's items (units, scrolls and other inventory) by item id with their counts.
/// Server responses and local turbo results carry them as an "items" list of {item_id, count};
/// local commands change counts in that json (add_user_item(json, ...)) and the scene loads it back.
/// Inventory items take ceil(count / stack) slots out of User.inventory_size.
/// </summary>
public static class ItemsManager
{
	public enum ScrollType
	{
		attacking,
		hero_powerup,
		object_powerup
	}

	private static readonly SortedDictionary<int, UserItem> _items = new SortedDictionary<int, UserItem>();
	private static readonly List<int> _ignored = new List<int>();

	public static void reset()
	{
		_items.Clear();
		_ignored.Clear();
	}

	/// <summary>
	/// Applies an items list ({item_id, count[, visible]} entries) over the current counts.
	/// </summary>
	public static void load_items(IEnumerable items)
	{
		if (items == null)
		{
			return;
		}
		foreach (object entry in items)
		{
			Hashtable data = (entry is DictionaryEntry ? ((DictionaryEntry)entry).Value : entry) as Hashtable;
			if (data == null || data["item_id"] == null)
			{
				continue;
			}
			UserItem item = by_id(Convert.ToInt32(data["item_id"]));
			item.count = data["count"] != null ? Convert.ToInt32(data["count"]) : 0;
			if (data["visible"] != null)
			{
				item.visible = Convert.ToInt32(data["visible"]);
			}
		}
		UpdateInventory();
	}

	/// <summary>
	/// Refreshes what shows the items after a load that had no items list.
	/// </summary>
	public static void force_item_changed()
	{
		UpdateInventory();
	}

	public static void UpdateInventory()
	{
		if (InventoryWnd.m_currentWnd != null)
		{
			InventoryWnd.m_currentWnd.refresh();
		}
	}

	/// <summary>
	/// The item with that id, created with count 0 when the player has none.
	/// </summary>
	public static UserItem by_id(int item_id)
	{
		UserItem item;
		if (!_items.TryGetValue(item_id, out item))
		{
			item = new UserItem(item_id, 0);
			_items[item_id] = item;
		}
		return item;
	}

	public static int count_by_id(int item_id)
	{
		UserItem item;
		return _items.TryGetValue(item_id, out item) ? (int)item.count : 0;
	}

	/// <summary>
	/// Changes the local count; false (and no change) when it would go below zero.
	/// </summary>
	public static bool add_user_item(int item_id, int delta)
	{
		int count = count_by_id(item_id) + delta;
		if (count < 0)
		{
			return false;
		}
		by_id(item_id).count = count;
		UpdateInventory();
		return true;
	}

	/// <summary>
	/// Changes the count in the json's "items" list (adding the entry with the current count
	/// first); false when it would go below zero.
	/// </summary>
	public static bool add_user_item(Hashtable json, int item_id, int delta)
	{
		ArrayList list = json["items"] as ArrayList;
		if (list == null)
		{
			list = new ArrayList();
			json["items"] = list;
		}
		Hashtable entry = null;
		foreach (object o in list)
		{
			Hashtable h = o as Hashtable;
			if (h != null && h["item_id"] != null && Convert.ToInt32(h["item_id"]) == item_id)
			{
				entry = h;
				break;
			}
		}
		int count = (entry != null ? Convert.ToInt32(entry["count"]) : count_by_id(item_id)) + delta;
		if (count < 0)
		{
			return false;
		}
		if (entry == null)
		{
			entry = new Hashtable { {"item_id", item_id} };
			list.Add(entry);
		}
		entry["count"] = count;
		return true;
	}

	#region units

	/// <summary>
	/// Units the player has (count above zero), without those hidden by the tutorial.
	/// </summary>
	public static List<UserItem> all_units()
	{
		List<UserItem> result = new List<UserItem>();
		foreach (UserItem item in _items.Values)
		{
			if (item.baseclass != null && item.is_unit && (int)item.count > 0 && !_ignored.Contains(item.item_id))
			{
				result.Add(item);
			}
		}
		return result;
	}

	public static int units_count()
	{
		int count = 0;
		foreach (UserItem item in all_units())
		{
			count += (int)item.count;
		}
		return count;
	}

	/// <summary>
	/// Units that only support others (base class "_support"), which can't make an attack alone.
	/// </summary>
	public static int support_units_count
	{
		get
		{
			int count = 0;
			foreach (UserItem item in all_units())
			{
				if (item.baseclass.get_param<bool>("_support"))
				{
					count += (int)item.count;
				}
			}
			return count;
		}
	}

	public static void AddIgnoredItem(int item_id)
	{
		if (!_ignored.Contains(item_id))
		{
			_ignored.Add(item_id);
		}
	}

	public static void ClearIgnoredItems()
	{
		_ignored.Clear();
	}

	/// <summary>
	/// Gives back the units lost in a training attack.
	/// </summary>
	public static void restore_dead_units(Dictionary<Baseclass, int> units)
	{
		restore(units);
	}

	/// <summary>
	/// Gives back the scrolls used in a training attack.
	/// </summary>
	public static void restore_used_scrolls(Dictionary<Baseclass, int> scrolls)
	{
		restore(scrolls);
	}

	private static void restore(Dictionary<Baseclass, int> items)
	{
		if (items == null)
		{
			return;
		}
		foreach (KeyValuePair<Baseclass, int> pair in items)
		{
			if (pair.Key != null && pair.Value > 0)
			{
				add_user_item(pair.Key.class_id, pair.Value);
			}
		}
	}

	#endregion

	#region inventory and scrolls

	private static List<UserItem> inventory_items()
	{
		List<UserItem> result = new List<UserItem>();
		foreach (UserItem item in _items.Values)
		{
			if (item.baseclass != null && item.is_inventory && (int)item.count > 0)
			{
				result.Add(item);
			}
		}
		return result;
	}

	private static int stack_of(UserItem item)
	{
		return Mathf.Max(1, item.stack);
	}

	private static int slots_for(int count, int stack)
	{
		return count <= 0 ? 0 : (count + stack - 1) / stack;
	}

	/// <summary>
	/// One entry per inventory slot: full stacks first, then the rest.
	/// </summary>
	public static List<InventoryItem> get_inventory()
	{
		List<InventoryItem> result = new List<InventoryItem>();
		foreach (UserItem item in inventory_items())
		{
			int stack = stack_of(item);
			for (int left = (int)item.count; left > 0; left -= stack)
			{
				InventoryItem slot = new InventoryItem();
				slot.user_item = item;
				slot.count = Mathf.Min(left, stack);
				result.Add(slot);
			}
		}
		return result;
	}

	/// <summary>
	/// Whether count more of the item still fit in the inventory's slots.
	/// </summary>
	public static bool CanAddScroll(int item_id, int count)
	{
		int slots = 0;
		bool counted = false;
		foreach (UserItem item in inventory_items())
		{
			int total = (int)item.count;
			if (item.item_id == item_id)
			{
				total += count;
				counted = true;
			}
			slots += slots_for(total, stack_of(item));
		}
		if (!counted)
		{
			slots += slots_for(count, stack_of(by_id(item_id)));
		}
		return slots <= (int)Config.app_user.inventory_size;
	}

	/// <summary>
	/// Items that don't fit in the inventory, as {item_name: count over the limit}; the last items
	/// in id order are the ones left out.
	/// </summary>
	public static Hashtable detect_extra_items()
	{
		Hashtable extra = new Hashtable();
		int slots_left = (int)Config.app_user.inventory_size;
		foreach (UserItem item in inventory_items())
		{
			int stack = stack_of(item);
			int needed = slots_for((int)item.count, stack);
			if (needed <= slots_left)
			{
				slots_left -= needed;
				continue;
			}
			extra[item.baseclass.item_name] = (int)item.count - slots_left * stack;
			slots_left = 0;
		}
		return extra;
	}

	/// <summary>
	/// True when everything fits; otherwise shows the dialog to drop the extra items or buy slots.
	/// </summary>
	public static bool check_inventory_size()
	{
		Hashtable extra = detect_extra_items();
		if (extra.Count == 0)
		{
			return true;
		}
		GenericBaseDialog<InventoryNoSpaceDialog>.show_dialog(new Hashtable { {"items", extra} });
		return false;
	}

	/// <summary>
	/// Offers the next inventory slot purchase; on confirm queues buy_inventory_slots (with
	/// itemscount when not negative) and calls on_bought once the inventory has grown.
	/// </summary>
	public static void BuySlotQuery(SimpleDelegate on_bought, string description_key, string title_key, int itemscount)
	{
		string key = "inventory_" + Config.app_user.inventory_size;
		if (!SharedConfig.inventory_slots.ContainsKey(key))
		{
			Config.gui_manager.spawn_error_text(LanguageManager.get_key("inventory_no_space_dialog_max_size"));
			return;
		}
		RewardData reward = (SharedConfig.inventory_slots[key] as Hashtable)["reward"] as RewardData;
		int gold_req = -(int)Config.reward_manager.get_drop("create", reward, 1f)["gold"];

		SimpleDelegate on_confirm = delegate
		{
			Hashtable data = new Hashtable();
			if (itemscount >= 0)
			{
				data["itemscount"] = itemscount;
			}
			int old_size = (int)Config.app_user.inventory_size;
			if (on_bought != null)
			{
				SimpleDelegate on_response = null;
				on_response = delegate
				{
					if (old_size != (int)Config.app_user.inventory_size)
					{
						Config.scene.on_response -= on_response;
						on_bought();
					}
				};
				Config.scene.on_response += on_response;
			}
			Config.request_queue.add_urgent_command("buy_inventory_slots", data);
		};

		Config.gui_manager.show_dialog(DialogType.BUY_CONFIRM, new Hashtable
		{
			{"description", LanguageManager.get_key(description_key)},
			{"title", LanguageManager.get_key(title_key)},
			{"callback", on_confirm},
			{"cost", gold_req},
			{"key", key},
		});
	}

	private static bool is_scroll_type(UserItem item, ScrollType type)
	{
		object value = item.baseclass.get_param<object>("_type");
		return value != null && value.ToString() == type.ToString();
	}

	public static List<UserItem> get_scrolls_by_type(ScrollType type)
	{
		List<UserItem> result = new List<UserItem>();
		foreach (UserItem item in inventory_items())
		{
			if (is_scroll_type(item, type))
			{
				result.Add(item);
			}
		}
		return result;
	}

	public static int get_scroll_count_by_type(ScrollType type)
	{
		int count = 0;
		foreach (UserItem item in get_scrolls_by_type(type))
		{
			count += (int)item.count;
		}
		return count;
	}

	#endregion
}
