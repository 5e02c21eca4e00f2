/*
 * Sells gold packs in one of three ways. Tutorial goods get an urgent add_gold command right away.
 * Local builds show an in-game BuyDialog whose confirm sends add_gold. Otherwise the social API
 * payment box opens. Every path ends in complete_purchase for the key saved in _key, which records
 * the payment and the quest event and refreshes the inventory.
 */
using System.Collections;
using UnityEngine;

public class MonetizationManager:Singleton<MonetizationManager>
{
	public void buy_good(string key)
	{
		_key = key;
		Hashtable item = SharedConfig.goods[key] as Hashtable;
		// The reward drop is worked out here only to put the gold amount into the item title.
		Hashtable rew = Config.reward_manager.get_drop("create", item["reward"] as RewardData, 1);
		if(item.ContainsKey("tutorial"))
		{
			Config.request_queue.add_urgent_command("add_gold", new Hashtable() {{"key", _key }}, on_buy_complite);
			Config.gui_manager.close_all_dialogs();
			return;
		}
		if(socialapi.DORDAVIOSocApi.isLocal()) 
		{
			Hashtable parameters = new Hashtable();
			parameters.Add("description", item["description"].ToString());
			
			parameters.Add("title", LanguageManager.get_key(item["name"].ToString(), rew["gold"]));
			parameters.Add("callback", new SimpleDelegate(on_buy_callback));
			parameters.Add("cost", item["price"]);
			parameters.Add("icon", item["shop_icon"]);
			parameters.Add("button_icon", item["currency_icon"]);
			GenericBaseDialog<BuyDialog>.show_dialog(parameters);			
		} else {
			if(Screen.fullScreen)
				Screen.fullScreen = false;
			socialapi.DORDAVIOSocApi.api.showPaymentOrOrderBox(item["price"].ToString(), 0, "gold:" + key, "item", LanguageManager.get_key(item["name"].ToString(), rew["gold"]), on_buy_complite);
		}
	}

	void on_buy_callback()
	{
		// The local path must send add_gold itself, while the social path passes on_buy_complite
		// straight to the payment box.
		Config.request_queue.add_urgent_command("add_gold", new Hashtable() {{"key", _key }});
		on_buy_complite();
	}

	void on_buy_complite()
	{
		this.complete_purchase(_key);
	}

	public void complete_purchase(string product_key)
	{
		Hashtable item = SharedConfig.goods[product_key] as Hashtable;
		// The drop is worked out again from config instead of being passed in, so this method
		// works for any product key on its own.
		Hashtable rew = Config.reward_manager.get_drop("create", item["reward"] as RewardData, 1);
		float price = float.Parse(item["price"].ToString());
		int gold = (int)rew["gold"];
		string product_id = item["id"].ToString();
		StatisticsManager.track_payment(product_key, product_id, price, gold);
		QuestManager.add_event("buy_gold", "gold", gold);
		ItemsManager.UpdateInventory();
	}

	/// <summary>
	/// Holds the key from the latest buy_good; the callbacks read it, so they finish whichever
	/// purchase was started last.
	/// </summary>
	string _key;
}
