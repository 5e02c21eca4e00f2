/*
 * Tells the player they lack money and offers to cover the shortfall with gold. It can either
 * resend a pending request with a forced money purchase, or queue a plain money purchase. An
 * optional callback is attached to the next scene responses. If the player's gold is also short,
 * the gold dialog opens instead, and an extra button can lead to the resource-only shop.
 */
using System.Collections;

using UnityEngine;

public class NoMoneyDialog : GenericBaseDialog<NoMoneyDialog>
{
	public UIButtonMessage close_btn;
	public UIButtonMessage buy_btn;
	public UIButtonMessage buy_money_btn;
	public UISprite buy_gold_bg;

	public UILabel text;
	public UILabel title;
	
	public long req_money;
	
	SimpleDelegate _simple_callback;
	RequestData _request;
	
	public static string get_prefab_path()
	{
		return "Dialogs/NoMoneyDialog";
	}
	
	public override void Start()
	{
		setup_button(close_btn, "on_close_money");
	}
	
	public override void init_dialog(Hashtable param) 
	{
		// "money" must be stored as a long; the cast fails for an int value.
		req_money = (long)param["money"];
		
		if (param.ContainsKey("simple_callback")) _simple_callback = param["simple_callback"] as SimpleDelegate;
		if (param.ContainsKey("request")) _request = param["request"] as RequestData;
		
		if (param.ContainsKey("show_buy_money") && (bool)param["show_buy_money"])
		{
			buy_money_btn.gameObject.SetActive(true);
			buy_gold_bg.dimension = new Vector2(125, 61);
			buy_btn.gameObject.transform.localPosition = new Vector3(-1, -85, 0);
			setup_button(buy_money_btn, "on_buy_money", LanguageManager.get_key("buy_more_money_label"), "text");
		}
		
		setup_button(buy_btn, "on_buy", CostsManager.get_gold_for_money(req_money).ToString(), "text");
		
		title.text = LanguageManager.get_key("no_money_dialog_title");
		
		// Without a pending request, the purchase must fit under the cap, e.g. 900 held plus 200
		// required exceeds a 1000 cap, so the buy button is hidden and an error text is shown.
		if (req_money + (long)Config.app_user.money > (long)Config.app_user.max_money && _request == null) 
		{
			buy_btn.gameObject.SetActive(false);
			text.text = LanguageManager.get_key("no_money_dialog_error_text");
			text.cachedTransform.localPosition = new Vector3(-52, -25, 0);
		} 
		else 
		{
			text.text = LanguageManager.get_key("no_money_dialog_text", StringHelper.format_cost(req_money, " "));
		}
	}
	
	void on_buy()
	{
		if (CostsManager.get_gold_for_money(req_money) > (int)Config.app_user.gold)
		{
			GenericBaseDialog<NoGoldDialog>.show_dialog();
			close();
			
			return;
		}
		
		if (_request != null)
		{
			// The original request is queued again with the amount to buy added, so the server
			// buys the money and performs the action together.
			_request.data["force_buy_money"] = req_money;
			Config.request_queue.add_queued_command(_request);
			Config.@field.tool.isNeedMove = true;
		}
		else
		{
			Config.request_queue.add_queued_command("buy_money", new Hashtable
			{
				{"money", req_money},
			});
		}
		
		// The callback is added to scene responses, not called directly, so it runs when a server
		// response arrives.
		if (_simple_callback != null) Config.scene.on_response += _simple_callback;
		
		close();		
	}

	void on_buy_money()
	{
		GenericBaseDialog<GoldsShopDialog>.show_dialog(new Hashtable
		{
			{"resource_only", true},
		});
		close();
	}

	public override void play_open_sound()
	{
		SoundManager.Instance.play("gui/warning");
	}

	protected void on_close_money()
	{
		close();
	}
}
