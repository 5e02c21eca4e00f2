/*
 * Shop row that sells a top-up of in-game money sized as a percentage of the user's money cap and
 * priced in gold. init unpacks one key/Hashtable entry, caps the amount at the room left below the
 * cap, prices it through CostsManager and fills the labels and icon. buy closes the owning window
 * and opens a confirmation dialog, whose callback queues an urgent "buy_resource" command carrying
 * the entry key. The info toggles swap the description in for the amount label.
 */
using UnityEngine;
using System.Collections;

public class ResourceDialogItem : ShopDialogItem
{
	public UILabel text;
	
	string _key;
	string _name;
	string _description;
	string _shop_icon;
	long _req_gold;
	long _money;

	public override void init(object data)
	{
		_key = ((DictionaryEntry)data).Key.ToString();
		Hashtable el = ((DictionaryEntry)data).Value as Hashtable;
		
		_description = LanguageManager.get_key(el["description"].ToString());
		_name = LanguageManager.get_key(el["name"].ToString());
		
		int percent = (int)el["percent"];
		// Worked example: max_money 10000 and percent 25 give 10000 * 25 * 0.01 = 2500.
		_money = System.Convert.ToInt64((long)Config.app_user.max_money * percent * 0.01);
		// Clamp to the remaining room, e.g. money 9000 of max 10000 caps a 2500 offer at 1000, and
		// the gold price is computed from the clamped amount.
		if(_money > (long)Config.app_user.max_money - (long)Config.app_user.money)
		{
			_money = (long)Config.app_user.max_money - (long)Config.app_user.money;
		}
		_req_gold = CostsManager.get_gold_for_money(_money);
		
		title.text = _money.ToString();
		cost.text = _req_gold.ToString();
		text.text = _name;
		
		setup_button(info, "on_info");
		lock_text.text = string.Empty;
		
		_shop_icon = el["shop_icon"].ToString();
		icon_installer.IconScale = new Vector2(210f, 178f);
		icon_installer.SetupIcon(_shop_icon, Config.gui_manager.icons_atlas);
		
		// Zero-padded percent yields names such as "money_0025", so string order of rows follows
		// percent order.
		gameObject.name = "money_" + percent.ToString().PadLeft(4, '0');
	}

	protected override void on_info()
	{
		base.on_info();
		lock_text.text = _description;
		title.cachedGameObject.SetActive(false);
	}

	protected override void hide_info()
	{
		base.hide_info();
		lock_text.text = string.Empty;
		title.cachedGameObject.SetActive(true);
	}

	protected override void buy()
	{
		wnd.close();
		SoundManager.Instance.play("gui/buy_essence");
		
		Hashtable d = new Hashtable();
		d.Add("description", _description);
		d.Add("title", _name);
		d.Add("callback", new SimpleDelegate(on_buy_callback));
		d.Add("cost", _req_gold);
		d.Add("icon", _shop_icon);
		GenericBaseDialog<BuyDialog>.show_dialog(d);
	}
	
	void on_buy_callback()
	{
		Config.request_queue.add_urgent_command("buy_resource", 
					  				new Hashtable{
							  			{"key", _key}
					  				}
				  );
	}
	
	/// <summary>
	/// Enters the info state first, then overwrites the description with the "filled" text and
	/// turns off the buy button.
	/// </summary>
	public new void disable()
	{
		on_info();
		lock_text.text = LanguageManager.get_key("buy_resource_filled");
		buy_btn.enabled = false;
	}
}
