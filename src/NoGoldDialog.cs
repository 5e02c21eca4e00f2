/*
 * Tells the player they lack gold, offering the gold shop and, when a countdown timer and some
 * gold are given, an immediate speed-up for the target object. Without that timer the dialog
 * rearranges itself into a compact single-button layout. While a timer is attached, Update closes
 * the dialog once the target object is gone or the countdown reaches 2 or less.
 */
using System.Collections;

using UnityEngine;

public class NoGoldDialog : GenericBaseDialog<NoGoldDialog>
{
	public UIButtonMessage close_btn;
	public UITexture woman_tex;
	public UIButtonMessage buy_btn;
	public UILabel singleModeLabel;
	
	public UIButtonMessage speed_up_btn;
	public UILabel title;

	public UILabel text_speedup;
	public UILabel speedup_timer;

	public UISprite spice_single_sprite;
	public GameObject container_buy;
	public GameObject container_speedup;
	
	NoGoldTimerDelegate _timer;
	ObjectBase _target_object;
	
	public static string get_prefab_path()
	{
		return "Dialogs/NoGoldDialog";
	}
	
	public override void Start()
	{
		setup_button(close_btn, "close");
	}
	
	public override void init_dialog(Hashtable param)
	{
		setup_button(buy_btn, "on_buy", LanguageManager.get_key("no_gold_dialog_buy"), "text");
		setup_button(speed_up_btn, "on_speed_up", Config.app_user.gold.ToString(), "text");
		
		title.text = LanguageManager.get_key("no_gold_dialog_title");
		text_speedup.text = LanguageManager.get_key("no_gold_dialog_text_speedup");
		
		// The speed-up mode needs a "timer" entry and a positive gold balance; otherwise the
		// single layout is used even if a timer was passed.
		if (param != null && param.ContainsKey("timer") && (int)Config.app_user.gold > 0)
		{
			_timer = param["timer"] as NoGoldTimerDelegate;
			_target_object = param["object"] as ObjectBase;
			speedup_timer.text = StringHelper.seconds_to_time(CostsManager.get_seconds_for_gold((int)Config.app_user.gold), 4);
			singleModeLabel.text = LanguageManager.get_key("no_gold_dialog_text");
		}
		else
		{
			mode_single();
		}
	}
	
	public void Update()
	{
		if (_timer != null)
		{
			// Unity's object test treats a destroyed ObjectBase as false, so the dialog also
			// closes when its target disappears.
			if (!_target_object || _timer() <= 2)
			{
				close();
			}
		}
	}
	
	void mode_single()
	{
		container_speedup.SetActive(false);
		background.dimension = new Vector2(585, 260);
		woman_tex.gameObject.SetActive(false);
		
		buy_btn.transform.localPosition = new Vector3(0, -90, -3);
		
		singleModeLabel.gameObject.SetActive(true);
		title.fontSize = 22;
		title.transform.localPosition = new Vector3(0, 88, 0);
		
		singleModeLabel.text = LanguageManager.get_key("no_gold_dialog_text");
		singleModeLabel.transform.localPosition = new Vector3(45, -5, 0);
		
		close_btn.transform.localPosition = new Vector3(242, 80, -3);
		
		spice_single_sprite.dimension = new Vector2(84, 84);
		spice_single_sprite.transform.localPosition = new Vector3(-200, -4, 0);
	}
	
	void on_buy()
	{
		GenericBaseDialog<GoldsShopDialog>.show_dialog();
		close();
	}
	
	void on_speed_up()
	{
		// The speed-up command goes to the request queue with the target's id.
		Config.request_queue.add_queued_command("speedup", new Hashtable
		{
			{"object_id", _target_object.id},
		});
		close();
	}

	public override void play_open_sound()
	{
		SoundManager.Instance.play("gui/warning");
	}
}
