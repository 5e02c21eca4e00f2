/*
 * Shop row selling a shield for gold, with a cooldown after each purchase. init reads the entry
 * key and config, takes the gold cost and shield duration from the reward manager's "create" drop,
 * and loads the cooldown end time. Update runs each frame: while the cooldown is running the row
 * is unclickable and shows the remaining time, and once it ends the row reopens. buy opens a
 * confirmation dialog whose callback checks gold, queues an urgent "buy_shield" command and
 * restarts the cooldown locally.
 */
using UnityEngine;
using System.Collections;

public class ShieldDialogItem : ShopDialogItem
{
	string _key;
	int _cost;
	string _name;
	string _description;
	string _shop_icon;
	
	int cooldown_end_time = 0;

	public override void init(object data)
	{
		_key = (data as DictionaryEntry?).Value.Key.ToString();
		Hashtable el = (data as DictionaryEntry?).Value.Value as Hashtable;
		
		title.text = LanguageManager.get_key(el["name"].ToString());
		Hashtable reward_data = Config.reward_manager.get_drop("create", el["reward"] as RewardData, 1f);
		icon_money.gameObject.SetActive(false);
		icon_gold.gameObject.SetActive(true);
		
		// The drop reports gold as a negative change, so it is negated: -50 becomes a cost of 50.
		_cost = -(int)reward_data["gold"];
		_description = LanguageManager.get_key(el["description"].ToString());
		_name = LanguageManager.get_key(el["name"].ToString());

		cost.text = _cost.ToString();
		timer.text = StringHelper.seconds_to_time((int)reward_data["shield_time"], 4) + ".";
	
		setup_button(info, "on_info");
		lock_text.text = string.Empty;

		_shop_icon = el["shop_icon"].ToString();
		icon_installer.SetupIcon(_shop_icon, Config.gui_manager.bonus_atlas);
		icon_installer.PixelPrefect();
		
		cooldown_end_time = int.Parse(el["cooldown_end_time"].ToString());
		
		// Applied once here so a running cooldown shows before the first frame.
		Update();
	}
	
	void update_cooldown()
	{
		// Example: end time 1000 at server time 940 leaves 60 seconds, shown in the lock text.
		if(cooldown_end_time - Config.scene.server_time > 0)
		{
			collider.enabled = false;
			on_info();
			lock_text.text = LanguageManager.get_key("buy_shield_recovery", 
				StringHelper.seconds_to_time(cooldown_end_time - Config.scene.server_time, 4));
		}
		else
		{
			// Acts only on the switch back from locked, so hide_info does not run every frame and
			// close an info view the user opened.
			if(!collider.enabled)
			{
				collider.enabled = true;
				hide_info();
			}
		}
	}
	
	public void Update()
	{
		update_cooldown();
	}

	protected override void on_info()
	{
		base.on_info();
		lock_text.text = _description;
	}

	protected override void hide_info()
	{
		base.hide_info();
		lock_text.text = string.Empty;
	}

	protected override void buy()
	{
		Hashtable d = new Hashtable();
		d.Add("description", _description);
		d.Add("title", _name);
		d.Add("callback", new SimpleDelegate(on_buy_callback));
		d.Add("cost", _cost);
		d.Add("icon", _shop_icon);
		d.Add("atlas", Config.gui_manager.bonus_atlas);
		GenericBaseDialog<BuyDialog>.show_dialog(d);
	}
	
	void on_buy_callback()
	{
		// Gold is checked at confirmation time; lacking it opens NoGoldDialog and nothing is
		// queued.
		if(_cost > Config.app_user.gold)
		{
			GenericBaseDialog<NoGoldDialog>.show_dialog();
			return;
		}

		Config.request_queue.add_urgent_command("buy_shield", 
					  				new Hashtable{
							  			{"key", _key}
					  				}
				  );
		Hashtable sh = SharedConfig.shields[_key] as Hashtable;
		// Cooldown is started locally from the shared shield config so the row locks on the next
		// Update.
		cooldown_end_time = Config.scene.server_time + (int)sh["cooldown"];
	}
}
