/*
 * Shows the level-up reward screen. The panel slides in from above over an overlay that then keeps
 * pulsing in size and tint. init_dialog reads the new level, looks up its configured reward (or
 * the default one), rolls it, and fills the reward slots in order with counts and gold or money
 * icons. The share button posts to the social wall on non-mobile platforms; on mobile it only
 * closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;

public class LevelupDialog : GenericBaseDialog<LevelupDialog> 
{
	private bool is_animating;
	public UILabel level_label;
	public UILabel text_label;
	public UILabel reward_label;
	public UITexture overlay;
	public UIButtonMessage close_btn;
	public UIButtonMessage share_btn;
	public GameObject[]   rewards;
	
	public static string get_prefab_path() 
	{
		return "Dialogs/LevelupDialog";
	}
	
	public override void Start()
	{
		base.Start();
		
		setup_button(close_btn, "close");
		text_label.text = LanguageManager.get_key("levelup_dialog_text");
		reward_label.text = LanguageManager.get_key("levelup_dialog_reward");
		
		if(Config.is_mobile)
			setup_button(share_btn, "on_post", LanguageManager.get_key("levelup_dialog_no_share"), "text");
		else
			setup_button(share_btn, "on_post", LanguageManager.get_key("levelup_dialog_share"), "text");
	}
	
	void on_post() 
	{
		if (!Config.is_mobile) 
		{
			// Leaving fullscreen comes before the wall post.
			if (Screen.fullScreen == true) Screen.fullScreen = false;
			
			var post_text_type = PostsList.POST_LEVELUP;
			post_text_type.set_random_photo();
						
			post_text_type.process_wall_text(level_label.text);
			
			socialapi.DORDAVIOSocApi.api.sendNoticeOnWall(socialapi.DORDAVIOSocApi.network_user_id, post_text_type.wall_text, post_text_type, 0, on_post_ok);
		}
		
		// Runs on every platform, so on mobile the button simply dismisses the dialog.
		close();
	}

	void on_post_ok(object data) 
	{
		MonoSingleton<DORDAVIOStatistics>.Instance.trackPost(PostsList.POST_LEVELUP.name);
	}
	
	private static Dictionary<string, int> lr;

	public override void init_dialog(Hashtable param)
	{
		var level = (int)param["level"];
		level_label.text = level.ToString();
		
		// Levels without their own entry use the "default" reward.
		var level_key = SharedConfig.levels_rewards.ContainsKey(level.ToString()) ? level.ToString() : "default";
		
		var reward_src = (SharedConfig.levels_rewards[level_key] as Hashtable)["reward"] as RewardData;
		var reward = Config.reward_manager.get_drop("pick", reward_src, 1f);
		int i = 0;
		// Each rolled reward entry takes the next slot in rewards, so the array needs at least as
		// many slots as the drop has entries.
		foreach (DictionaryEntry item in reward)
		{
			init_reward(item.Key.ToString(), (int)item.Value, rewards[i]);
			i++;
		}
	}
	
	void init_reward(string item_name, int value, GameObject container)
	{
		var icon = container.transform.Find("icon").GetComponent<UISprite>();
		var label = container.transform.Find("count").GetComponent<UILabel>();
		
		label.text = StringHelper.format_cost(value, " ");
		
		// Only gold and money set an icon; any other name keeps the container's existing sprite.
		switch (item_name)
		{
			case "gold":
				icon.spriteName = "icon_hud_gold_large";
				break;
			case "money":
				icon.spriteName = "icon_hud_money_large";
				break;
			default:
				break;
		}
	}
	
	public override void show() 
	{
		// The panel starts one screen height up and slides to y = -62 while the overlay fades from
		// black to grey, both over 0.35 seconds.
		content.cachedTransform.localPosition = new Vector3(0, Screen.height, -1);
		overlay.color = Color.black;
		
		HOTween.To(content.cachedTransform, 0.35f, "localPosition", new Vector3(0, -62, -1));
		HOTween.To(overlay, 0.35f, "color", new Color(0.42f, 0.42f, 0.42f));
		
		// Turns on the overlay pulse in Update; nothing in this class turns it off.
		is_animating = true;
	}

	public override void play_open_sound()
	{
		SoundManager.Instance.play("level_up");
	}
	
	void Update()
	{
		if (is_animating)
		{
			var sin = Mathf.Sin(Time.time);
			// p swings between 0 and 200 with sin(time). The overlay's size grows by p over its
			// scaled size, and its tint moves between mid grey and darker grey by the absolute
			// value of sin.
			float p = 100f + 100f * sin;

			overlay.width = Mathf.RoundToInt(2048 * Config.gui_manager.current_scale + p);
			overlay.height = Mathf.RoundToInt(1564 * Config.gui_manager.current_scale + p);
			overlay.color = Color.Lerp(
				new Color(0.6f, 0.6f, 0.6f), 
				new Color(0.42f, 0.42f, 0.42f),  
				Mathf.Abs(sin));
		}
	}
}
