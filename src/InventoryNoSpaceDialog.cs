/*
 * Warns that picked-up loot does not fit in the inventory and lays the items out as icons. If a
 * larger inventory size is configured for the current size, the dialog offers to buy it for gold.
 * Otherwise it only offers an OK that discards the extra items. Buying goes through a confirmation
 * dialog, then an urgent server command. The dialog then watches scene responses and closes once
 * the inventory size has changed.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class InventoryNoSpaceDialog : GenericBaseDialog<InventoryNoSpaceDialog>
{
	public UILabel title;
	public UILabel text1;
	public UILabel text2;
	public UIButtonMessage buy_btn;
	public UIButtonMessage cancel_btn;
	public GameObject items_parent;
	
	List<InventoryDialogLootIcon> _loot;
	Hashtable _items;
	/// <summary>
	/// Inventory size recorded when the purchase is sent; a later response is treated as success
	/// once the size differs from it.
	/// </summary>
	int _old_size;
	/// <summary>
	/// Item count to request when buying; -1 means none was supplied and a value is derived at
	/// purchase time.
	/// </summary>
	int m_itemcount = -1;

	public static string get_prefab_path()
	{
		return "Dialogs/InventoryNoSpaceDialog";
	}
	
	public override void init_dialog(Hashtable param)
	{
		_loot = new List<InventoryDialogLootIcon>();
		_items = param["items"] as Hashtable;
		
		// "items" must be a Hashtable of item name to int count; each entry becomes one icon.
		foreach (DictionaryEntry kvp in _items)
		{
			add_loot_item(kvp.Key.ToString(), (int)kvp.Value);
		}

		m_itemcount = (int)(param["itemscount"] ?? -1);
		
		title.text = LanguageManager.get_key("inventory_no_space_dialog_title");
		text1.text = LanguageManager.get_key("inventory_no_space_dialog_pick_up");
		
		// A config entry keyed by the current size means another size step can be bought.
		var is_inventory_available = SharedConfig.inventory_slots.ContainsKey("inventory_" + Config.app_user.inventory_size);
		if (is_inventory_available)
		{
			setup_button(cancel_btn, "on_cancel", LanguageManager.get_key("cancel"), "text");
			
			var reward = (SharedConfig.inventory_slots["inventory_" + Config.app_user.inventory_size] as Hashtable)["reward"] as RewardData;
			var buy_drop = Config.reward_manager.get_drop("create", reward, 1f);
			// The drop lists gold as a negative change, so negating gives the positive price
			// shown, e.g. a drop of -50 gold displays 50.
			var gold_req = - (int)buy_drop["gold"];
			setup_button(buy_btn, "on_buy", gold_req.ToString(), "text");
			
			text2.text = LanguageManager.get_key("inventory_no_space_dialog_need_buy_inventory");
		}
		else
		{
			buy_btn.gameObject.SetActive(false);
			// Multiplying by (0, 1, 1) zeroes x, which centres the lone cancel button where the
			// hidden buy button no longer sits beside it.
			cancel_btn.transform.localPosition = Vector3.Scale(cancel_btn.transform.localPosition, new Vector3(0, 1, 1));
			
			setup_button(cancel_btn, "on_cancel", LanguageManager.get_key("ok"), "text");
			text2.text = LanguageManager.get_key("inventory_no_space_dialog_max_size");
		}

		StatisticsManager.track_inventory_action("Show no space dialog");
	}
	
	void on_cancel()
	{
		// Cancelling asks the server to drop the items that did not fit, sent as a JSON string.
		Config.request_queue.add_queued_command("remove_extra_items", new Hashtable
		{
			{"items", MiniJsonExtensions.toJson(_items)},
		});
		close();
	}
	
	void on_buy()
	{
		var reward = (SharedConfig.inventory_slots["inventory_" + Config.app_user.inventory_size] as Hashtable)["reward"] as RewardData;
		var buy_drop = Config.reward_manager.get_drop("create", reward, 1f);
		var gold_req = - (int)buy_drop["gold"];
		
		Config.gui_manager.show_dialog(DialogType.BUY_CONFIRM, new Hashtable
		{
			{"description", LanguageManager.get_key("increase_inventory_size_desc_rewarded")},
			{"title", LanguageManager.get_key("increase_inventory_size_title")},
			{"callback", new SimpleDelegate(on_buy_callback)},
			{"cost", gold_req},
			{"key", "inventory_" + Config.app_user.inventory_size},
		});
	}

	void on_buy_callback()
	{
		StatisticsManager.track_inventory_action("Buy in no space dialog");
		Config.request_queue.add_urgent_command("buy_inventory_slots", new Hashtable
		{
			{"itemscount", m_itemcount < 0
				? 12 - ItemsManager.detect_extra_items().Count
				: m_itemcount},
		});
		_old_size = (int)Config.app_user.inventory_size;
		// The handler stays subscribed across responses until one shows the size changed, or until
		// the dialog is destroyed.
		Config.scene.on_response += on_buy_slots_responce;
	}

	void on_buy_slots_responce()
	{
		if (_old_size != (int)Config.app_user.inventory_size)
		{
			close();
			Config.scene.on_response -= on_buy_slots_responce;
		}
	}

	void OnDestroy()
	{
		// The scene may already be gone during teardown, so it is checked before unsubscribing.
		if (Config.scene)
		{
			Config.scene.on_response -= on_buy_slots_responce;
		}
	}

	void add_loot_item(string item_name, int count)
	{
		var prefab = ResourcesManager.GetPrefab("UIItems/InventoryDialogLootIcon") as GameObject;
		var item_object = NGUITools.AddChild(items_parent, prefab);
		var item_script = item_object.GetComponent<InventoryDialogLootIcon>();
		item_script.init(item_name, count);
		
		_loot.Add(item_script);
		reposition_loot();
	}
	
	void reposition_loot()
	{
		for (var i = 0; i < _loot.Count; i++)
		{
			// Icons are centred on x = 0 with 80 units between them, e.g. three icons sit at -80,
			// 0 and 80. Every add repositions all icons.
			_loot[i].transform.localPosition = new Vector3((i - ((float)_loot.Count - 1) / 2) * 80f, 0, 0);
		}
	}
}
