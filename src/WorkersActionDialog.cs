/*
 * Time-limited offer dialog for a workers item chosen by the key passed in param. Price and name
 * come from SharedConfig.goods. A countdown from WorkersActionManager updates every frame and
 * closes the dialog when it reaches zero. Buying opens the social API payment box, and its
 * completion callback closes the dialog, records the payment and reloads the inventory.
 */
using System.Collections;
using socialapi;
using UnityEngine;

public class WorkersActionDialog : GenericBaseDialog<WorkersActionDialog>
{

	public UIButtonMessage close_btn;
	public UIButtonMessage buy_btn;

	public UILabel title;
	public UILabel text;
	public UILabel text2;
	public UILabel timer;
	public UILabel discount_text;
	public UISprite network_icon;

	private string _key;

	public static string get_prefab_path()
	{
		return "Dialogs/WorkersActionDialog";
	}

	public override void init_dialog(Hashtable param)
	{
		_key = (string)param["key"];

		setup_button(close_btn, "close");
		// param must contain key, and its goods entry must hold an int price, which becomes the
		// buy button text.
		var cost = (int)((Hashtable)SharedConfig.goods[_key])["price"];
		setup_button(buy_btn, "on_buy", cost.ToString(), "text");

		title.text = LanguageManager.get_key("workers_dialog_title");
		text.text = LanguageManager.get_key("workers_dialog_text");
		text2.text = LanguageManager.get_key("workers_dialog_text2");
		discount_text.text = LanguageManager.get_key("workers_dialog_discount");
	}



	private void Update()
	{
		if (MonoSingleton<WorkersActionManager>.Instance.seconds_left > 0)
		{
			timer.text = StringHelper.seconds_to_time(MonoSingleton<WorkersActionManager>.Instance.seconds_left);
		}
		else
		{
			// Once the offer time runs out the dialog closes itself, even if the player is still
			// looking at it.
			close();
		}
	}



	private void on_buy()
	{
		// Fullscreen is exited before the external payment box is shown over the game.
		if (Screen.fullScreen)
		{
			Screen.fullScreen = false;
		}

		socialapi.DORDAVIOSocApi.api.showPaymentOrOrderBox("0", 0, "gold:"+ _key, "item", LanguageManager.get_key(((Hashtable)(SharedConfig.goods[_key] as Hashtable))["name"].ToString()),
			on_buy_complite);
	}

	private void on_buy_complite()
	{
		close();
		var good = SharedConfig.goods[_key] as Hashtable;
		var cost = (int)good["price"];
		var amount_int = 0;
		var good_id = good["id"].ToString();

		StatisticsManager.track_payment(_key, good_id, cost, amount_int);
		ItemsManager.UpdateInventory();
	}
}
