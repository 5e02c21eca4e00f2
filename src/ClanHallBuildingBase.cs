/*
 * Runs the clan hall building. When the shown user is not the player, the hall copies the current
 * user's donated units and, once `spawn_units` starts its timer, `process_move` places one unit
 * every half second on the building's edge. Each tick refreshes the clan icon and the call-help
 * button text. Calling for help goes through queued commands: a confirmed help dialog queues
 * "pick", which starts a cooldown and posts a chat help request, and paying gold queues
 * "finish_produce", which clears that cooldown and opens the help dialog again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClanHallBuildingBase : BuildingBase
{
	private ClanIcon _icon;
	private List<DonateData> _deploy_data;
	/// <summary>
	/// `float.MaxValue` keeps the timer idle; `spawn_units` sets it to zero so the next
	/// `process_move` deploys at once.
	/// </summary>
	private float _deploy_timer = float.MaxValue;
	
	public void spawn_units()
	{
		_deploy_timer = 0;
	}
	
	public override void on_prefab_loaded()
	{
		base.on_prefab_loaded();
		_icon = prefab.GetComponentInChildren<ClanIcon>();
		update_clan_icon();
	}
	
	public override void on_init()
	{
		base.on_init();
		if(!Config.is_player_user())
		{
			if(Config.current_user.has_clan)
			{
				// A copy is taken so that removing deployed entries does not change the user's own
				// `donate_data` list.
				_deploy_data = new List<DonateData>(Config.current_user.ClanUser.donate_data);
				if(_deploy_data.Count> 0)
				{				
					// The AI is only created when there is at least one unit to deploy.
					_ai = new ClanHallBuildingAI(this);
				}
			}
			_deploy_timer = float.MaxValue;
		}
	}
	
	protected override void process_move()
	{
		if(_deploy_timer < Time.time)
		{
			if(_deploy_data.Count> 0)
			{
				var data = _deploy_data[0];
				var baseclass = Shoppables.get_by_id(data.item_id);
				var unit = baseclass.get_new_instance() as UnitBase;
				// Donated units are assigned to player 1.
				unit.player = 1;
				float x;
				float y;
				// A coin flip picks the side: either the bottom or top edge (y is `_y` or `_y +
				// height`, x varies across the width), or the left or right edge (x is `_x` or `_x
				// + width`, y varies across the height).
				if(Random.Range(0, 2) == 0)
				{
					y = _y + height * Random.Range(0, 2);
					x = _x + Random.Range(0, width);
				}
				else
				{
					y = _y + Random.Range(0, height);
					x = _x + width * Random.Range(0, 2);
				}
				unit.set_position(x, y);
				Config.field.deploy_unit(unit, data.level);
				_deploy_data.RemoveAt(0);
			}
			else
			{
				// Once the list is used up the timer goes back to idle and no further delay is
				// scheduled.
				_deploy_timer = float.MaxValue;
				return;
			}
			// The next unit is deployed 0.5 seconds after this one.
			_deploy_timer = Time.time + 0.5f;
		}
	}
	
	protected override void tick ()
	{
		base.tick ();
		update_btn_text();
		update_clan_icon();
	}
	
	private void update_clan_icon()
	{
		if(_icon != null)
		{
			if(Config.current_user.has_clan)
			{
				_icon.sprite.alpha = 1;
				// The icon from cached clan info is preferred; otherwise the icon stored on the
				// current user's clan record is used.
				if(ClanInfoManager.contains(Config.current_user.clan_id))
				{
					var clan = ClanInfoManager.get_clan_info(Config.current_user.clan_id);
					_icon.icon = clan.Clan.Icon;
				}
				else
				{
					_icon.icon = Config.current_user.ClanUser.clan_icon;
				}
			}
			else
			{
				_icon.sprite.alpha = 0;
			}
		}
	}
	
	private void update_btn_text()
	{
		if(!is_upgrading && _current_menu)
		{
			// The call-help button is removed while the app user has no clan.
			if(!Config.app_user.has_clan && _current_menu.call_help_btn.gameObject.activeSelf)
				_current_menu.remove_call_help_button();
			
			UILabel t = _current_menu.call_help_btn.transform.Find("title").GetComponent<UILabel>();
			UILabel l = _current_menu.call_help_btn.transform.Find("text").GetComponent<UILabel>();
			
			// A positive `end_time` means a help call is cooling down, so the label shows the
			// remaining time instead of the call text.
			if(end_time > 0)
			{
				t.text = LanguageManager.get_key("object_menu_btn_call_help_waiting");
				l.text = StringHelper.seconds_to_time(end_time, 4);
			}
			else
			{
				t.text = string.Empty;
				l.text = LanguageManager.get_key("object_menu_btn_call_help");
			}
		}
	}
	
	public override void on_select(BaseTool tool)
	{
		base.on_select (tool);
		
		if((bool)_range_highlight)
		{
			// Any existing highlight is destroyed first, so repeated selection never stacks
			// highlights.
			DestroyImmediate(_range_highlight);
		}
		
		if(attributes.range.value > Config.CELL_SIZE)
		{
			_range_highlight = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/object_radius");
			_range_highlight.transform.parent = transform;
			_range_highlight.transform.localPosition = Vector3.zero;
			// The prefab is scaled to a diameter of twice the range on both ground axes.
			_range_highlight.transform.localScale = new Vector3(attributes.range.value*2, 1, attributes.range.value*2);
		}
	}
	
	public override void on_deselect(BaseTool tool)
	{
		base.on_deselect (tool);
		if((bool)_range_highlight)
		{
			DestroyImmediate(_range_highlight);
		}
	}
	
	public override bool can_upgrade()
	{
		return input == 0 && !string.IsNullOrEmpty(base_class.produce);
	}
	
	public override bool execute_tool()
	{
		base.execute_tool();
		// The call-help button is offered only when more than one unit of space is free, counted
		// as capacity minus the total size of units already donated.
		if(!is_upgrading && Config.app_user.has_clan && (base_class.capacity - (int)Config.app_user.ClanUser.current_capacity) > 1)
		{
			_current_menu.add_call_help_button();
		}
		_current_menu.add_clan_button();
		update_btn_text();
		return true;
	}
	
	public override void show_window (object param = null)
	{
		GenericBaseDialog<ClanDialog>.show_dialog();
	}
	
	public override Hashtable process_local_pick (Hashtable json, RequestData request_data)
	{
		Hashtable data = to_json_data();
		// A pick starts the cooldown from the class's "_restart_time" and sends the chat request;
		// while a cooldown is running the request is skipped.
		if(end_time <= 0)
		{
			data["end_time"] = base_class.get_param<int>("_restart_time");
			MonoSingleton<ChatManager>.Instance.call_clan_help((int)Config.app_user.ClanUser.current_capacity, base_class.capacity, SettingsManager.clan_help_msg);
		}
		else
		{
			request_data.skip();
			return null;
		}
		return data;
	}
	
	public override Hashtable process_local_finish_produce (Hashtable json, RequestData request_data)
	{
		Hashtable data = to_json_data();
		// Finishing early only works during a cooldown: the gold is checked, taken from the JSON
		// user, `end_time` is cleared, and the help input dialog opens again.
		if(end_time > 0)
		{
			int gold = (int)request_data.data["gold"];
			if(gold > Config.app_user.gold)
			{
				GenericBaseDialog<NoGoldDialog>.show_dialog();
				request_data.skip();
				return null;
			}
			
			RtsHash.add_user_gold(json, -gold);
			data["end_time"] = 0;
			
			var call_params = new Hashtable();
			call_params.Add("callback", new SimpleDelegate(on_help_confirm));
			GenericBaseDialog<ClanHelpInputDialog>.show_dialog(call_params);
		}
		else
		{
			request_data.skip();
			return null;
		}
		return data;
	}
	
	public void call_help()
	{
		// With no cooldown, the help dialog opens directly; otherwise a speed-up dialog offers to
		// clear the remaining time for gold.
		if(end_time <= 0)
		{
			var call_params = new Hashtable();
			call_params.Add("callback", new SimpleDelegate(on_help_confirm));
			GenericBaseDialog<ClanHelpInputDialog>.show_dialog(call_params);
		}
		else
		{
			Hashtable call_params = new Hashtable();
			call_params.Add("description", LanguageManager.get_key("clan_hall_speedup_help_text"));
			call_params.Add("title", LanguageManager.get_key("clan_hall_speedup_help_title"));
			call_params.Add("gold", CostsManager.get_gold_for_seconds(end_time));
			call_params.Add("callback", new SimpleDelegate(callback));
			call_params.Add("icon", base_class.shop_icon);
			GenericBaseDialog<SpeedUpClanHelp>.show_dialog(call_params);
		}
	}
	
	private void on_help_confirm()
	{
		Config.request_queue.add_queued_command(
			"pick",
			new Hashtable(){
				{"object_id", id}},
			null);
	}
	
	private void callback()
	{
		// The cooldown may have ended while the dialog was open, and then nothing is queued.
		if(end_time <= 0)
			return;
		Config.request_queue.add_queued_command(
			"finish_produce",
			new Hashtable(){
				{"object_id", id},
				{"gold", CostsManager.get_gold_for_seconds(end_time)}},
			null);
	}
	
	public override void show_info_window()
	{
		// The clan-hall info dialog is shown only when the shown user is the player; otherwise the
		// base window is used.
		if(!Config.is_player_user())
			base.show_info_window();
		else
		{
			Hashtable call_params = new Hashtable();
			call_params.Add("baseclass", base_class);
			GenericBaseDialog<ClanHallInfoDialog>.show_dialog(call_params);
		}
	}
	
	protected override void play_select_sound ()
	{
		MonoSingleton<SoundManager>.Instance.play("select_military_building", object_transform.position);
	}
}
