/*
 * Removable decor such as a rock or tree, where removal is a timed job tracked through extra_input
 * and end_time. execute_tool offers a remove button, or a finish-for-gold button while removal
 * runs. start_remove queues "remove" when a worker is free, or else offers to free one.
 * process_local_remove starts the timer, and tick shows progress and queues "tick" once it
 * expires. process_local_tick or process_local_finish_build then hand out the "finish_remove"
 * rewards and mark the object for removal.
 */
using UnityEngine;
using System;
using System.Collections;

/*
	Simple nature object - just some rock or tree, some removable decore
*/
public	class	NatureObjectBase : BuildingBase
{
	/// <summary>
	/// Building filled in by the no-worker dialog; start_removing finishes it for gold if it still
	/// has time left.
	/// </summary>
	ObjectBase 	_bld_to_upgrade;
	
	/// <summary>
	/// Empty override: the base prefab-loading step is not run for decor.
	/// </summary>
	public		override	void	on_prefab_loaded ()
	{
	}
	
	public	bool	producing
	{
		get
		{
            // process_local_remove sets extra_input to 1, so a non-empty value marks a removal in
            // progress.
            return !string.IsNullOrEmpty(extra_input);
		}
	}
	
	public	override	bool	is_upgrading
	{
		get
		{
			return	producing;
		}
	}
	
	public	override	bool	is_decor
	{
		get
		{
			return true;
		}
	}
	
	public	override	void	on_remove()
	{
		start_remove();
	}
	
	
	// Should check producing, end_time and hide progress bar if remove completed
	protected	override	void	tick ()
	{
		base.tick();
		
		if(producing)
		{	
			if(end_time <= 0)
			{
				/// We should call tick once to finish in on server
				/// So hide progress bar now
				if(_progress != null)
				{
					_progress.close();
					_progress = null;
				}
				
				// Queued on every tick that still finds the timer expired while producing;
				// process_local_tick handles it.
				Config.request_queue.add_queued_command("tick",new Hashtable{{"object_id",id}});
			}
			else
			{
				if(_progress == null)
				{
					_progress = Config.gui_manager.show_progres_for_object(this);
				}
			
				// E.g. stage_length 60 and end_time 15 give progress 0.75, shown alongside the
				// remaining time.
				progress = 1f - ((end_time)/base_class.stage_length);
				_progress.update_progress( progress,StringHelper.seconds_to_time(end_time, 2));
			}
		}
		else
		{
			// When not producing, any bar left over is closed once the timer is done.
			if(end_time <= 0 && _progress != null)
			{
				_progress.close();
				_progress = null;
			}
		}
	}
	
	public override	bool	execute_tool ()
	{
		_current_menu = Config.gui_manager.show_menu_for_object( this );
		
		if (!producing) 
		{
			// The remove price is the negated "money" entry of the "remove" drop for this class's
			// costs.
			_current_menu.add_remove_button(
				-(int)Config.reward_manager.get_drop("remove", base_class.costs, 1.0f) [ "money" ]
			);
		}else{
			_current_menu.add_finish_build_button( get_finish_gold_cost() );
			_current_menu.refresh(true);
		}
		
		play_select_sound();
		return true;
	}

	public	void	start_remove()
	{
		if(!Config.app_user.is_worker_awailable)
		{
			// With no free worker, the dialog may later call start_removing.
			WorkerManager.NoWorkerDialog(start_removing, out _bld_to_upgrade);
			return;
		}
		
        Config.request_queue.add_queued_command("remove",new Hashtable{{"object_id",id}});
	}
	
	public	override	Hashtable	process_local_remove( Hashtable json, RequestData request)
	{	
		// Refuses a second removal or one without a free worker. A null reward means the cost
		// could not be met, so errors are reported and the request is skipped.
		if(producing)
		{
			request.skip();
			return null;
		}
		
		if(!Config.app_user.is_worker_awailable)
		{
			request.skip();
			return null;
		}
		
		var rew = Config.reward_manager.process_reward("remove", base_class.costs, json, out json);
		
		if(rew == null)
		{
			Config.reward_manager.process_errors(json, request);
			request.skip();
			return null;
		}
		
		var result = to_json_data();
		// extra_input 1 makes producing true, and end_time starts the countdown at the stage
		// length.
		result["extra_input"] 	= 1;
		result["end_time"]		= base_class.stage_length;
		return result;
	}
	
	///
	/// Dirty. Finish build of building for gold first in local
	/// 
	void	start_removing ()
	{
		// The blocking building's finish_build is queued before this object's remove, so it is
		// processed first.
		if(_bld_to_upgrade.end_time > 0)
		{
			Config.request_queue.add_queued_command("finish_build",new Hashtable{
				{"object_id", _bld_to_upgrade.id},
				{"gold", CostsManager.get_gold_for_seconds(_bld_to_upgrade.end_time)},
			});
		}
		
		Config.request_queue.add_queued_command("remove",new Hashtable{{"object_id",id}});
	}
	
	public	override	Hashtable	process_local_finish_build( Hashtable json, RequestData RequestData)
	{
		// Valid only during an unfinished removal. The gold price comes from the request data and
		// is checked against the user's gold before being subtracted from the user entry in json.
		if(string.IsNullOrEmpty(extra_input) ||  end_time <= 0)
		{
			RequestData.skip();
			return null;
		}
		
		
		var gold = (int)RequestData.data["gold"];
		if(	(int)Config.app_user.gold < gold)
		{
			GenericBaseDialog<NoGoldDialog>.show_dialog(null);
			RequestData.skip();
			return null;	
		}
		
		((Hashtable)json["user"])["gold"] = (int)((Hashtable)json["user"])["gold"] - gold;
		
		var rewards = Config.reward_manager.process_reward("finish_remove", base_class.costs, json);
		
		// Track Spice Received
		if(rewards.ContainsKey("gold"))
		{
			StatisticsManager.track_spice_income(base_class.item_name, "Garbage", float.Parse( rewards["gold"].ToString() ));
		}

        // Gold rewards show a float text and a notice. Any other key is treated as an item class
        // name, and its count appears in the notice only when above 1.
        foreach (DictionaryEntry dt in rewards){
			if(dt.Key.ToString() == "gold"){
				Config.gui_manager.spawn_float_text_world("+" + dt.Value.ToString(),
					object_transform.position,
					Config.c_gold, 20);
                Config.gui_manager.spawn_notice_text(LanguageManager.get_key("notice_message_got_gold", new object[] { dt.Value.ToString() }), Color.white);
            }else{
				var count = int.Parse(dt.Value.ToString());
				var baseclass = ObjectBase.class_baseclass_from_name(dt.Key.ToString());
				
				Config.gui_manager.spawn_float_text_world("+" + dt.Value.ToString() + " " + baseclass.name,
					object_transform.position,
					Config.c_gold, 20);
				Config.gui_manager.spawn_notice_text(LanguageManager.get_key("notice_message_got_item", new object[] { count > 1 ? count.ToString() : String.Empty, baseclass.name }), Color.white);
			}
		}
		
		json["check_inventory"]=true;
		WorkerManager.StopBuilding(this);
		var result = to_json_data();
		result["remove"]=true;
		
        MonoSingleton<SoundManager>.Instance.play("remove_obj");
		
		// Track "Remove Garbage Item"
		QuestManager.add_event("collect", "garbage", 1);
		
		return result;
	}
	
	public	override	Hashtable	process_local_tick( Hashtable json, RequestData RequestData)
	{
		// Same reward handling as finishing for gold, but free and only after the timer has run
		// out; otherwise the request is skipped.
		if(producing && end_time <= 0)
		{
			var rewards = Config.reward_manager.process_reward("finish_remove", base_class.costs, json);
			
			// Track Spice Received
			if(rewards.ContainsKey("gold"))
			{
				StatisticsManager.track_spice_income(base_class.item_name, "Garbage", float.Parse( rewards["gold"].ToString() ));
			}
			
			 foreach (DictionaryEntry dt in rewards){
                if (dt.Key.ToString() == "gold"){
					Config.gui_manager.spawn_float_text_world("+" + dt.Value.ToString(),
						object_transform.position,
						Config.c_gold,
						20);
                    Config.gui_manager.spawn_notice_text(LanguageManager.get_key("notice_message_got_gold", new object[] { dt.Value.ToString() }), Color.white);
                }else{
					var count = int.Parse(dt.Value.ToString());
					var baseclass = ObjectBase.class_baseclass_from_name(dt.Key.ToString());
					
					Config.gui_manager.spawn_float_text_world("+" + dt.Value.ToString() + " " + baseclass.name,
						object_transform.position,
						Config.c_gold, 20);
					Config.gui_manager.spawn_notice_text(LanguageManager.get_key("notice_message_got_item", new object[] { count > 1 ? count.ToString() : String.Empty, baseclass.name }), Color.white);
				}
			}
			
			json["check_inventory"]=true;
            WorkerManager.StopBuilding(this);
			var result = to_json_data();
			result["remove"]=true;
			
            MonoSingleton<SoundManager>.Instance.play("remove_obj");
			
			// Track "Remove Garbage Item"
			QuestManager.add_event("collect", "garbage", 1);
			
			return result;
		}
		
		RequestData.skip();
		return null;
	}
	
	///
	/// GARBAGE NO SELECTABLE!!!!
	/// 
	public	override	int		object_mask(int caster_player)
	{
		// Mask 0 matches no layer bits, so the object is never selectable.
		return 0;
	}
	
	protected override Vector2 substrate_style {
		get {
			return BuildingShadowManager.NONE;
		}
	}

    protected override void play_select_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("click", object_transform.position);
    }
	
	public	override void	play_death_sound ()
	{
        MonoSingleton<SoundManager>.Instance.play("destroy_bonus", object_transform.position);
	}
	
	public override Vector3 shadow_size 
	{
		get 
		{
			// NONE converted to a Vector3 gets a z of 0.
			return (Vector3)BuildingShadowManager.NONE;
		}
	}
	
	public override Vector2 shadow_margin 
	{ 
		get 
		{ 
			return new Vector2(1.6000001f,-0.2f); 
		} 
	}
}
