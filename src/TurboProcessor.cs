/*
 * Applies client commands to a local game-state hashtable before they go on as requests, one
 * static handler per command type. Each handler gets the state `json` (read through RtsHash
 * sections such as user, field and pve) and the RequestData, and returns the hashtable to keep, or
 * null when it has nothing to keep. A handler can also call skip() on the request to drop it.
 * Handlers that cost something charge through Config.reward_manager.process_reward, which returns
 * null on failure; they then report the errors and skip. Commands aimed at a placed object go
 * through with_object, which finds the object by id and appends its output to the field content
 * list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Every member is static, and handlers are called by name with the same (Hashtable, RequestData)
/// shape, so each new handler should keep that signature and the same return convention.
/// </summary>
public class TurboProcessor
{
	#region derivative calculation

	static Dictionary<string,int> kj;
	static Dictionary<string,int> kk;
	
	#endregion

	#region command turbo

	#region preperare

	/// <summary>
	/// Runs before a command is processed and adds an optional money top-up. If the request carries
	/// force_buy_money, that amount is priced in gold, added to the state's money and taken from
	/// its gold. The affordability check reads Config.app_user.gold, while the deduction is applied
	/// to the json user section. When gold is short, the request is skipped and the no-gold dialog
	/// is shown before any state is touched.
	/// </summary>
	public static void prepare_turbo_cmd(System.Collections.Hashtable json, RequestData request_data)
	{
		if (request_data.data.ContainsKey("force_buy_money"))
		{
			// The value must be boxed as a long; a boxed int here throws InvalidCastException on
			// the unboxing cast.
			long money = (long)request_data.data["force_buy_money"];

			int gold = CostsManager.get_gold_for_money(money);

			// Strictly greater, so a cost equal to the user's gold still passes.
			if (gold > Config.app_user.gold)
			{
				request_data.skip();
				NoGoldDialog.show_dialog();
				return;
			}

			Hashtable json_user = RtsHash.user(json);
			json_user["money"] = (long)json_user["money"] + money;
			json_user["gold"] = (int)json_user["gold"] - gold;
		}
	}

	#endregion

	/// <summary>
	/// Charges the build cost of the class named in the request. If the charge fails, it reports
	/// the errors together with the request, clears the fake objects on the field and skips. On
	/// success it only tracks the build start, optionally schedules a notification and plays a
	/// sound. It returns null on both paths.
	/// </summary>
	public static Hashtable process_local_create(System.Collections.Hashtable json, RequestData request_data)
	{
		string class_name = (string)request_data.data["class"];
		Baseclass baseclass = ObjectBase.class_baseclass_from_name(class_name);

		Hashtable errors;
		// The errors overload fills `errors` only for process_errors to use; a null result is the
		// sole failure signal.
		Hashtable rewards = Config.reward_manager.process_reward("create", baseclass.costs, json, out errors, 1f);
		
		if (rewards == null)
		{
			Config.reward_manager.process_errors(errors, request_data);
			Config.field.clear_fake_objects();
			request_data.skip();
			return null;
		}

		FirstSessionManager.track_event(baseclass.tag + "_build_start",string.Empty);

	    // The notification is only scheduled on mobile and only for classes that name something
	    // they produce. It uses the produced class's stage_length, the localized "building ready"
	    // text, its class_id and the fixed request code 100.
	    if (Config.is_mobile && !string.IsNullOrEmpty(baseclass.produce))
	    {
	        Baseclass baseclassProduce = ObjectBase.class_baseclass_from_name(baseclass.produce);
            const int requestCode = 100;
            MonoSingleton<NotificationManager>.Instance.schedule_local_notification(baseclassProduce.stage_length,
                LanguageManager.get_key("notification_building_ready"),
                baseclassProduce.class_id,
                CalendarUnit.Era,
                requestCode);
        }

        MonoSingleton<SoundManager>.Instance.play("build_start");

	    return null;
	}

	/// <summary>
	/// Shared path for every command that targets one placed object. The request must carry an int
	/// object_id. An unknown id logs a warning and skips; a null entry in the map skips silently.
	/// Otherwise the delegate does the real work and decides for itself whether to skip.
	/// </summary>
	protected static Hashtable with_object(Hashtable json, RequestData request_data, TurboObjectDelegate func)
	{
		int object_id = (int)request_data.data["object_id"];
		if (!Config.field._id_to_object.ContainsKey(object_id))
		{
			RtsConsole.add_line("Warning ! Object with id " + object_id + " not found");
			request_data.skip();
			return null;
		}

		ObjectBase obj = Config.field._id_to_object[object_id];

		if (obj == null)
		{
			request_data.skip();
			return null;
		}

	    // A null result from the delegate returns null without a skip here, so any skip is up to
	    // the object's own handler.
	    Hashtable json_local_output =
	        func(
	            obj);

	    if (json_local_output != null)
	    {
	        (RtsHash.field(json)["content"] as IList).Add(json_local_output);

	        return json;
	    }
	    return null;
	}

	/// <summary>
	/// Looks up the worker pack by key in SharedConfig.workers and charges its reward. A missing
	/// key logs and skips.
	/// </summary>
	public static Hashtable process_local_add_workers(System.Collections.Hashtable json, RequestData RequestData)
	{
        //Добавить рабочих.
        string key = RequestData.data["key"].ToString();
        if (!SharedConfig.workers.ContainsKey(key))
        {
            Debug.Log("No key");
            RequestData.skip();
            return null;
        }
        
        //Доп.рабочие.
        Hashtable worker = SharedConfig.workers[key] as Hashtable;

        RewardData reward = worker["reward"] as RewardData;
        Hashtable errors;
        // The charged result must contain a "gold" entry, because the tracking line below unboxes
        // it as an int.
        Hashtable reward_params = Config.reward_manager.process_reward("create", reward, json, out errors, 1f);
        if (reward_params == null)
        {
            Config.reward_manager.process_errors(errors);
            RequestData.skip();
            return null;
			
        }

        //Track.
        StatisticsManager.track_use_gold("Buy worker", key, -(int)reward_params["gold"]);
        return json;
	}

	/// <summary>
	/// Charges the shield's reward, tracks the gold and starts its item cooldown. It returns null
	/// even after a successful charge, so the charged json is not passed on from here.
	/// </summary>
	public static Hashtable process_local_buy_shield(System.Collections.Hashtable json, RequestData RequestData)
	{
		//Купить щит.
        string key = RequestData.data["key"].ToString();
        if (!SharedConfig.shields.ContainsKey(key))
	    {
		  RequestData.skip();
		  return null;
	    }
		
        //Щит.
        Hashtable shield = SharedConfig.shields[key] as Hashtable;

        RewardData reward = shield["reward"] as RewardData;
        Hashtable errors;
        Hashtable reward_params = Config.reward_manager.process_reward("create", reward, json, out errors, 1f);
        if (reward_params == null)
        {
            Config.reward_manager.process_errors(errors);
            RequestData.skip();
            return null;
		}

        //Track.
      StatisticsManager.track_use_gold("Buy shield", key, -(int)reward_params["gold"]);

		//Cooldown.
	    ItemsCooldownManager.add_value(int.Parse(shield["id"].ToString()), int.Parse(shield["cooldown"].ToString()));
	    MonoSingleton<SoundManager>.Instance.play("shield");
		return null;
	}

	public static Hashtable process_local_charge(System.Collections.Hashtable json, RequestData RequestData)
	{
		// Object-targeted command: the found object applies it to itself through with_object.
		return with_object(json, RequestData, delegate(ObjectBase obj) { return obj.process_local_charge(json, RequestData); });
	}

	/// <summary>
	/// Buys item_amount units of a shoppable item. item_amount is passed as the multiplier where
	/// other handlers pass 1f. An unknown item_id skips.
	/// </summary>
	public static Hashtable process_local_buy_scroll(System.Collections.Hashtable json, RequestData request_data)
	{
		int item_id = (int)request_data.data["item_id"];
		int item_amount = (int)request_data.data["item_amount"];

		Baseclass baseclass = Shoppables.get_by_id(item_id);
		
		if (baseclass == null)
		{
			request_data.skip();
			return null;
		}

		RewardData reward_data = baseclass.costs;

		Hashtable errors;
		Hashtable reward = Config.reward_manager.process_reward("create", reward_data, json, out errors, item_amount);

		if (reward == null)
		{
			Config.reward_manager.process_errors(errors);
			request_data.skip();
			return null;
		}

	    // The quest event counts every unit bought, not one per purchase.
	    QuestManager.add_event("buy_relic", baseclass.item_name,
	        item_amount, 0, "add");

        //Track.
        int goldSpent = -(int)reward["gold"];
        StatisticsManager.track_use_gold("Buy inventory", baseclass.item_name, goldSpent);

		return json;
	}

	public static Hashtable process_local_friend_pick(System.Collections.Hashtable json, RequestData request_data)
	{
		// The target must be an ExtractorBase; for any other object the `as` cast yields null and
		// the call throws.
		return with_object(json, request_data, delegate(ObjectBase obj) { return (obj as ExtractorBase).process_local_friend_pick(json, request_data); } );
	}

	/// <summary>
	/// This handler and the ones below down to process_local_speedup only route to the same-named
	/// method on the object found by object_id.
	/// </summary>
	public static Hashtable process_local_boost(System.Collections.Hashtable json, RequestData request_data)
	{
		return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_boost(json, request_data); } );
	}

	public static Hashtable process_local_move(System.Collections.Hashtable json, RequestData request_data)
	{
		return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_move(json, request_data); } );
	}

	public static Hashtable process_local_pick(System.Collections.Hashtable json, RequestData request_data)
	{
		return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_pick(json, request_data); } );
	}

	public static Hashtable process_local_upgrade(System.Collections.Hashtable json, RequestData request_data)
	{
		return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_upgrade(json, request_data); } );
	}

	public static Hashtable process_local_finish_build(System.Collections.Hashtable json, RequestData request_data)
	{
		return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_finish_build(json, request_data); } );
	}
	
	public static Hashtable process_local_start_produce(System.Collections.Hashtable json, RequestData request_data)
	{
		return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_start_produce(json, request_data); } );
	}

	public static Hashtable process_local_tick(System.Collections.Hashtable json, RequestData request_data)
	{
		return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_tick(json, request_data); } );
	}

	public static Hashtable process_local_finish_produce(System.Collections.Hashtable json, RequestData request_data)
	{
		return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_finish_produce(json, request_data); } );
	}

	public static Hashtable process_local_cancel_produce(System.Collections.Hashtable json, RequestData request_data)
	{
		return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_cancel_produce(json, request_data); } );
	}
	
	public static Hashtable process_local_cancel_construction(System.Collections.Hashtable json, RequestData request_data)
	{
		return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_cancel_construction(json, request_data); } );
	}

	public static Hashtable process_local_remove(System.Collections.Hashtable json, RequestData request_data)
	{
		return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_remove(json, request_data); } );
	}

	public static Hashtable process_local_try_upgrade(System.Collections.Hashtable json, RequestData request_data)
	{
		return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_try_upgrade(json, request_data); } );
	}

	public static Hashtable process_local_speedup(System.Collections.Hashtable json, RequestData request_data)
	{
		return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_speedup(json, request_data); } );
	}

	public static Hashtable process_local_set_name(System.Collections.Hashtable json, RequestData request_data)
	{
	    // Surrogate pairs are stripped and the result is written back into the request. The
	    // comparison, the stored name and the request that goes on all use the cleaned name.
	    request_data.data["name"] = StringHelper.RemoveSurrogateParis(request_data.data["name"].ToString());

        // "first" is optional and counts as false when absent.
        bool first = request_data.data.ContainsKey("first") ? (bool)request_data.data["first"] : false;

	    // Skips when the name is unchanged, or when the change-name bit is already set in
	    // tutorial_flag. For example, flag 0b0100 with a change bit of 0b0100 gives a non-zero
	    // AND, so the rename is refused.
	    if (RtsHash.user(json)["name"].ToString() == request_data.data["name"].ToString() ||
	        (Config.app_user.tutorial_flag & SharedConfig.change_name_flag) > 0)
	    {
	        request_data.skip();
	        return null;
	    }

        // Only a non-first rename sets the bit, so the first naming leaves one later rename
        // allowed.
        if (!first)
        {
            Config.app_user.tutorial_flag |= SharedConfig.change_name_flag;
        }
	    RtsHash.user(json)["name"] = request_data.data["name"].ToString();

        return json;
	}

    public static Hashtable process_local_set_color(System.Collections.Hashtable json, RequestData request_data)
    {
        // Colors are compared as strings; setting the current color again is skipped.
        if (RtsHash.user(json)["color"].ToString() == request_data.data["color"].ToString())
        {
            request_data.skip();
            return null;
        }

        RtsHash.user(json)["color"] = request_data.data["color"].ToString();

        return json;
    }

	/// <summary>
	/// Grants the daily bonus named by key if Config.app_user allows it now. Otherwise it skips.
	/// This reward overload has no errors output, and its result is used as non-null below.
	/// </summary>
	public static Hashtable process_local_pick_daily_bonus(System.Collections.Hashtable json, RequestData request_data)
	{
		string key = request_data.data["key"].ToString();

		if (!Config.app_user.can_get_bonus(key))
		{
            request_data.skip();
			return null;
		}
		RewardData reward_data = (RewardData)(SharedConfig.daily_bonuses[key] as Hashtable)["reward"];

		Hashtable rewards = Config.reward_manager.process_reward("pick", reward_data, json, 1f);

        // Only the three known keys reset their bonus_time field; any other key grants the reward
        // with no reset.
        switch (key)
        {
            case("bonus_1"): RtsHash.user(json)["bonus_time_1"] = 0; break;
            case("bonus_2"): RtsHash.user(json)["bonus_time_2"] = 0; break;
            case("bonus_3"): RtsHash.user(json)["bonus_time_3"] = 0; break;
        }

        //Track.
        if (rewards.ContainsKey("gold"))
        {
            // Only a reward that includes gold is tracked, with its amount given both as text and
            // as a float.
            StatisticsManager.track_spice_income(rewards["gold"].ToString(), "Field Gifts", float.Parse(rewards["gold"].ToString()));
        }

		return json;
	}

    public static Hashtable process_local_quest_accept(System.Collections.Hashtable json, RequestData request_data)
    {
        return QuestManager.process_local_quest_accept(json, request_data);
    }

    public static Hashtable process_local_quest_skip(System.Collections.Hashtable json, RequestData request_data)
    {
        return QuestManager.process_local_quest_skip(json, request_data);
    }

    public static Hashtable process_local_inc_quest(System.Collections.Hashtable json, RequestData request_data)
    {
        return QuestManager.process_local_inc_quest(json, request_data);
    }

    public static Hashtable process_local_quest_complete(System.Collections.Hashtable json, RequestData request_data)
    {
        return QuestManager.process_local_quest_complete(json, request_data);
    }

    public static Hashtable process_local_quest_reward(System.Collections.Hashtable json, RequestData request_data)
    {
        return QuestManager.process_local_quest_reward(json, request_data);
    }

    public static Hashtable process_local_create_prop(System.Collections.Hashtable json, RequestData request_data)
    {
		return PropsManager.process_local_create_prop(json, request_data);
    }


    /// <summary>
    /// Removes count units of the item (1 when item_count is absent) from the state. If the removal
    /// fails, the request is skipped and null returned. In friend training mode a successful
    /// removal still returns json but skips the request.
    /// </summary>
    public static Hashtable process_local_use_item(System.Collections.Hashtable json, RequestData request_data)
    {
        
        //Найти итем.
        int item_id = (int)request_data.data["item_id"];
        UserItem user_item = ItemsManager.by_id(item_id);
        
        // item_count must be a boxed int when present.
        int count = request_data.data.ContainsKey("item_count") ? (int)request_data.data["item_count"] : 1;
        
        //Снять итемы.
		if (ItemsManager.add_user_item(json, item_id, -count))
        {
			if (Config.mode == StageMode.MODE_FRIEND_TRAINING)
			{
				request_data.skip();
			}
			else if (user_item.is_inventory)
			{
				// The use_relic event counts 1 per command whatever count was removed.
				QuestManager.add_event("use_relic", string.Empty, 1, 0, "add");
			}
        }else
        {
            request_data.skip();
            return null;
        }

        return json;
    }

    public static Hashtable process_local_use_item_on_object(System.Collections.Hashtable json, RequestData request_data)
    {
        return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_use_item_on_object(json, request_data); });
    }

    /// <summary>
    /// The "items" value is JSON text that parses to class name → count. Each class is resolved to
    /// its class_id and that many units are removed. For example, {"x": 3} removes 3 of class x's
    /// item. last_drop is cleared afterwards.
    /// </summary>
    public static Hashtable process_local_remove_extra_items(System.Collections.Hashtable json, RequestData request_data)
    {
        Hashtable items = request_data.data["items"].ToString().hashtableFromJson();

        foreach (DictionaryEntry item in items)
        {
            Baseclass classModel = ObjectBase.class_baseclass_from_name(item.Key.ToString());
            // Each value must unbox as an int, and each key must resolve to a known class.
            ItemsManager.add_user_item(json, classModel.class_id, -(int)item.Value);
        }

        RtsHash.user(json)["last_drop"] = string.Empty;
        return json;
    }

	/// <summary>
	/// Accepts the command and keeps json without changing it.
	/// </summary>
	public static Hashtable process_local_attack_backup(System.Collections.Hashtable json, RequestData rq)
    {
        return json;
    }

    public static Hashtable process_local_buy_inventory_slots(System.Collections.Hashtable json, RequestData request_data)
    {
        // The price tier comes from the current inventory size. For example, a size of 24 looks up
        // "inventory_24"; a size with no tier skips.
        string key = "inventory_" + Config.app_user.inventory_size;
        if (!SharedConfig.inventory_slots.ContainsKey(key))
        {
            request_data.skip();
            return null;
        }

        RewardData reward = (SharedConfig.inventory_slots[key] as Hashtable)["reward"] as RewardData;

        Hashtable errors;
        Hashtable reward_params = Config.reward_manager.process_reward("create", reward, json, out errors, 1f);
        if (reward_params == null)
        {
            Config.reward_manager.process_errors(errors);
            request_data.skip();
            return null;

        }

        // A missing "itemscount" reads as null from the Hashtable indexer, so the fallback is 12
        // minus the extra items detected. With 5 detected that gives 7. A present value must be a
        // boxed int.
        int extra_items = (int)(request_data.data["itemscount"] ?? (12 - ItemsManager.detect_extra_items().Count));

        //Extra drop on bonus.
        Config.reward_manager.process_reward("bonus", reward, json, extra_items);

        //Track.
        int goldSpent = -(int)reward_params["gold"];
        StatisticsManager.track_use_gold("Buy inventory", key, goldSpent);
        return json;
    }

	/// <summary>
	/// Notifies the worker manager of an attack and blocks scene restart. It changes no state.
	/// </summary>
	public static Hashtable process_local_start_training_attack(Hashtable json, RequestData request_data)
	{
		WorkerManager.OnAttack ();
		Config.scene.disable_restart = true;

		return null;
	}

    /// <summary>
    /// Enters PvP: switches sound mode, blocks restart, sets MODE_PVP_BATTLE and tracks the start.
    /// Returns null.
    /// </summary>
    public static Hashtable process_local_start_attack(Hashtable json, RequestData request_data)
    {

        WorkerManager.OnAttack ();
        MonoSingleton<SoundManager>.Instance.set_mode(3);
        Config.scene.disable_restart = true;
        Config.mode = StageMode.MODE_PVP_BATTLE;

        FirstSessionManager.track_event("pvp_start",string.Empty);

        return null;
    }

	public static Hashtable process_local_start_pve_attack(Hashtable json, RequestData request_data)
	{
        // Starts a PvE mission for Config.current_user.pve_id. attack_time is pushed to
        // int.MaxValue, restart is blocked and the mode becomes MODE_PVE_BATTLE.
        MonoSingleton<DORDAVIOStatistics>.Instance.trackMission("started", Config.current_user.pve_id.ToString());

	    Config.current_user.attack_time = int.MaxValue;
	    Config.scene.disable_restart = true;
	    Config.mode = StageMode.MODE_PVE_BATTLE;

        // The request is skipped, yet json is still returned as the state to keep.
        request_data.skip();


		FirstSessionManager.track_event("pve_" + Config.current_user.pve_id + "_start",string.Empty);

        return json;
    }

    /// <summary>
    /// Clears bonus_money and tracks the PvP result. A win is 50 or more destroyed, or hq == 1:
    /// destroyed 40 with hq 1 is a win, destroyed 49 with hq 0 is a loss.
    /// </summary>
    public static Hashtable process_local_end_attack(Hashtable json, RequestData request_data)
    {
        Config.app_user.bonus_money = 0;

        int destroyed = (int)request_data.data["destroyed"];
        int hq = (int)request_data.data["hq"];
        bool isWin = destroyed >= 50 || hq == 1;

        FirstSessionManager.track_event("pvp_finish", isWin ? "win" : "lose");

        return null;
    }

    /// <summary>
    /// Settles a PvE attack. The stolen money goes to the user, the level's remaining money drops,
    /// and completion and stars are updated. A star-based drop may be granted, and the updated map
    /// is appended to the state's pve list before the win dialog is shown.
    /// </summary>
    public static Hashtable process_local_end_attack_pve(Hashtable json, RequestData request_data)
    {
        Config.app_user.bonus_money = 0;

        int stolen = (int)request_data.data["stolen"];
        int percents = (int)request_data.data["percents"];
        int level_id = (int)request_data.data["level_id"];
        int hq = (int)request_data.data["hq"];

        RtsHash.add_user_money(json, stolen);

        Hashtable map = PveManager.pve_by_id(level_id).to_json_data();
				
		// Remaining money is floored at zero: 300 left with 500 stolen becomes 0.
		map["money"] = Mathf.Max(0, (int)map["money"] - stolen);
				
		bool completed = (percents >= 50) || hq == 1;
				
		// Completion is written only while the level is not yet completed, so a completed level
		// never goes back to 0, and track_pve_end runs only on that first settle.
		if ((int)map["completed"] != 1)
		{
			map["completed"] = completed ? 1 : 0;
            StatisticsManager.track_pve_end(level_id);
		}
		
		// The pve quest event fires for every settle of a completed level, replays included.
		if ((int)map["completed"] == 1)
		{
		    QuestManager.add_event("pve", map["level_id"].ToString(),
		        1, 0, "add");
		}
				
		// Stars are 1 for completed, +1 for percents >= 50 with hq 1, and +1 for percents >= 100.
		// For example, 100% with hq 1 gives 3, 100% with hq 0 gives 2, and 40% with hq 1 gives 1.
		int stars = completed ? 1 : 0;
		if (percents >= 50 && hq == 1) stars++;
		if (percents >= 100) stars++;
		// Only an improvement is stored, and the collect event counts just the gain: going from 1
		// to 3 adds 2.
		if (stars > (int)map["stars"])
		{
		    int old_stars = (int)map["stars"];
		    map["stars"] = stars;

		    QuestManager.add_event("collect", "star",
		        stars - old_stars, 0, "add");

		    // Reaching exactly 3 stars rolls the drop config with the map's group as the reward
		    // type.
		    if (stars == 3)
		    {
		        RewardData reward = SharedConfig.items_drop_config["reward"] as RewardData;
		        string type = (string) map["group"];

		        Hashtable rewards = Config.reward_manager.
		            process_reward(type, reward, json, 1f);

		        // While the relic_abundance action is active, an empty roll is retried once as a
		        // plain "pick".
		        if (Singleton<ActionsManager>.Instance.is_active("relic_abundance"))
		        {
		            int rc = rewards.Count;
		            if (rc.Equals(0))
		            {
		                rewards =
		                    Config.reward_manager.
		                        process_reward("pick", reward, json,
		                            1f);
		            }
		        }

		        if (rewards.Count > 0)
		        {
		            // Each rewarded entry is handed to the attack manager as a drop, and its value
		            // must be a boxed int.
		            foreach (DictionaryEntry entry in rewards)
		            {
		                MonoSingleton<AttackManager>.Instance.
		                    AddAttackDrop(entry.Key.ToString(), (int) entry.Value);
		            }
		        }

		    }
		}

		FirstSessionManager.track_event("pve_" + Config.current_user.pve_id + "_pve_finish", completed ? "win" : "lose");

		RtsHash.pve(json).Add(map);

        Config.scene.show_win_dialog();
        return json;
    }

    /// <summary>
    /// Always skipped up front, so the request never goes on, but json is returned. Only a unit
    /// item whose removal succeeds is placed.
    /// </summary>
    public static Hashtable process_local_deploy_unit(System.Collections.Hashtable json, RequestData request_data)
    {
        request_data.skip();

        int item_id = (int)request_data.data["item_id"];
        UserItem item = ItemsManager.by_id(item_id);
        if (item.is_unit && ItemsManager.add_user_item(json, item_id, -1))
        {
            string defence_units = Config.app_user.defence_units;
            if (defence_units != string.Empty)
            {
                defence_units += ",";
            }

            // Entries are "id:x:y", joined by commas: "" becomes "7:10:4", and then "7:10:4,9:3:2"
            // after a second unit.
            defence_units += item_id + ":" + request_data.data["x"] + ":" + request_data.data["y"];
            
            //Записываем.
            RtsHash.user(json)["defence_units"] = defence_units;
            // The list is written to both the json user section and Config.app_user so that they
            // stay equal.
            Config.app_user.defence_units = defence_units;
        }

        return json;
    }

    /// <summary>
    /// Takes back deployed units of item_id near (x, y) and refunds one item for each. It is always
    /// skipped, and an empty list returns at once.
    /// </summary>
    public static Hashtable process_local_revert_unit(System.Collections.Hashtable json, RequestData request_data)
    {
        request_data.skip();

		if (string.IsNullOrEmpty(RtsHash.user(json)["defence_units"].ToString()))
		{
			return json;
		}

		int item_id = int.Parse(request_data.data["item_id"].ToString());
        float x = float.Parse(request_data.data["x"].ToString());
        float y = float.Parse(request_data.data["y"].ToString());
		
		string[] list = RtsHash.user(json)["defence_units"].ToString().Split(',');
		bool revert = false;
		
		// Every matching entry is removed, not just the first. After a removal, i is stepped back
		// so that the entry shifted into slot i is checked too.
		for (int i = 0; i < list.Length; i++)
		{
			string unit = list[i];
			
			int _item_id = int.Parse(unit.Split(':')[0]);
			if (item_id != _item_id)
            {
				continue;
            }
			
			// Stored coordinates are parsed as ints, and the request's float position is compared
			// with each axis on its own. With request x 10.4 and entry x 10, the gap 0.4 must be
			// within DEPLOY_UNIT_RADIUS.
			int _x = int.Parse(unit.Split(':')[1]);
			int _y = int.Parse(unit.Split(':')[2]);
			
            if (Mathf.Abs(x - _x) > Config.DEPLOY_UNIT_RADIUS)
            {
				continue;
            }

			if (Mathf.Abs(y - _y) > Config.DEPLOY_UNIT_RADIUS)
            {
				continue;
            }
			
			ItemsManager.add_user_item(json, _item_id, 1);
			
			list = ArrayHelper.RemoveAt(list, i);
			i--;
			
			revert = true;
		}

	    // The inventory panel and both copies of the list are refreshed only when something was
	    // reverted.
	    if (revert)
	    {
           Config.gui_manager.deploy_units_panel.clear_inventory();

		   Config.app_user.defence_units = string.Join(",", list);
		   RtsHash.user(json)["defence_units"] = Config.app_user.defence_units;
	    }
        
        return json;
    }

    /// <summary>
    /// Reverts all heroes and every deployed unit. Each entry refunds one item of its id, then both
    /// copies of the list are cleared. It is always skipped, and the hero revert runs even when no
    /// units are deployed.
    /// </summary>
    public static Hashtable process_local_revert_defence(Hashtable json, RequestData RequestData)
    {
        RequestData.skip();
		
		HeroesManager.process_revert_defence();
		
		if (string.IsNullOrEmpty(RtsHash.user(json)["defence_units"].ToString()))
		{
			return json;
		}
		
		string[] list = RtsHash.user(json)["defence_units"].ToString().Split(',');
		foreach(string unit in list)
		{
 		    int _item_id = int.Parse(unit.Split(':')[0]);
			ItemsManager.add_user_item(json, _item_id, 1);
		}

        Config.gui_manager.deploy_units_panel.clear_inventory();

		RtsHash.user(json)["defence_units"] = string.Empty;
		Config.app_user.defence_units = string.Empty;

		return json;
    }

    /// <summary>
    /// Accepts the command and keeps nothing.
    /// </summary>
    public static Hashtable process_local_save_defence(Hashtable json, RequestData RequestData)
    {
        return null;
    }

    /// <summary>
    /// Charges the reward of the goods entry for key and keeps the charged json. A missing key logs
    /// and skips.
    /// </summary>
    public static Hashtable process_local_add_gold(Hashtable json, RequestData RequestData)
    {
        string key = RequestData.data["key"].ToString();
        if (!SharedConfig.goods.ContainsKey(key))
        {
            Debug.Log("No key");
            RequestData.skip();
            return null;
        }
        
        Hashtable good = SharedConfig.goods[key] as Hashtable;

        RewardData reward = good["reward"] as RewardData;
        Hashtable errors;
        Hashtable reward_params = Config.reward_manager.process_reward("create", reward, json, out errors, 1f);
        if (reward_params == null)
        {
            Config.reward_manager.process_errors(errors);
            RequestData.skip();
            return null;

        }

        return json;
    }
	
	/// <summary>
	/// Buys a percentage of money storage for gold. After the key check the request itself is
	/// always skipped, and the purchase is instead queued as a separate "buy_money" command.
	/// Returns null.
	/// </summary>
	public static Hashtable process_local_buy_resource(Hashtable json, RequestData RequestData)
    {
	
		string key = RequestData.data["key"].ToString();
		if (!SharedConfig.resource.ContainsKey(key))
		{
		  RequestData.skip();
		  return null;
		}
		
		RequestData.skip();
		int percent = (int)((Hashtable)SharedConfig.resource[key])["percent"];
		
		// money = round(max_money × percent / 100). For example, 10000 at 10% gives 1000.
		int money = Mathf.RoundToInt((long)Config.app_user.max_money * percent * 0.01f);
		
		// Capped to the free room: with 9500 held out of 10000, 1000 becomes 500.
		if (money > ((long)Config.app_user.max_money - (long)Config.app_user.money))
		{
			money = (int)((long)Config.app_user.max_money - (long)Config.app_user.money);
		}
		
		// Gold is priced on the capped amount. Too little gold shows the dialog and queues
		// nothing.
		int gold = CostsManager.get_gold_for_money(money);
        if (gold > Config.app_user.gold)
        {
            NoGoldDialog.show_dialog();
            return null;
        }

        //Track.
        StatisticsManager.track_use_gold("Buy money", key, gold);
		
		
		// The cap is applied again before queueing.
		if (money > ((long)Config.app_user.max_money - (long)Config.app_user.money))
		{
			money = (int)((long)Config.app_user.max_money - (long)Config.app_user.money);
		}
		
		Config.request_queue.add_queued_command("buy_money", new Hashtable { { "money", money } }, null, null);


        return null;
    }

    public static Hashtable process_local_accept_inbox(Hashtable json, RequestData request_data)
    {
        return InboxManager.process_local_accept_inbox(json, request_data);
    }

    public static Hashtable process_local_reject_inbox(Hashtable json, RequestData request_data)
    {
        return InboxManager.process_local_reject_inbox(json, request_data);
    }

    /// <summary>
    /// Adds a bot slot to a PvE map's friends for the map's reward price. When can_start_friends
    /// already returns true for the map, nothing is bought and the request is skipped.
    /// </summary>
    public static Hashtable process_local_buy_map_bot(Hashtable json, RequestData request_data)
    {
        //Карта.
        int pve_id = (int)request_data.data["pve_id"];
        UserPve map = PveManager.pve_by_id(pve_id);

        if (PveManager.can_start_friends(map))
        {
            request_data.skip();
            return null;
        }
        
        //Добавляем бота.
        Hashtable json_map = map.to_json_data();
        string[] friends = map.friends;

        //Стоимость.
        RewardData reward = map.data["reward"] as RewardData;

        Hashtable errors;
        Hashtable reward_params = Config.reward_manager.process_reward("buy_bot", reward, json, out errors, 1f);
        if (reward_params == null)
        {
            Config.reward_manager.process_errors(errors);
            request_data.skip();
            return null;

        }

        //Track.
        int goldSpent = -(int)reward_params["gold"];
        StatisticsManager.track_use_gold("Buy map bot", "Level" + pve_id, goldSpent);
        
        //Налаживаем ботов.
        string[] _friends = new string[friends.Length + 1];
        for (int i = 0; i < friends.Length; i++)
        {
            _friends[i] = friends[i];
        }
        _friends[_friends.Length - 1] = "0";
        json_map["friends"] = string.Join(",", _friends);

        RtsHash.pve(json).Add(json_map);
        return json;
    }

    /// <summary>
    /// Removes one unit item and counts a donation quest event. A failed removal skips.
    /// </summary>
    public static Hashtable process_local_donate_unit(Hashtable json, RequestData request_data)
    {

        int item_id = (int)request_data.data["item_id"];
        if(!ItemsManager.add_user_item(json, item_id, -1))
        {
            request_data.skip();
            return null;
        }

        QuestManager.add_event("donate", string.Empty, 1, 0, "add");

        // Clan counters are only updated when the clan is known to ClanInfoManager. The callback
        // raises the receiver's received count and the sender's sent count, and only when the
        // receiver is a member.
        if (ClanInfoManager.contains(Config.app_user.clan_id))
        {
            ClanInfoManager.load_clan_info(Config.app_user.clan_id,
                clan_info =>
                {
                    string user_id = request_data.data["second_user_id"].ToString();
                    if (clan_info.Members.ContainsKey(user_id))
                    {
                        clan_info.Members[user_id].TroopsRecieved++;
                        clan_info.Members[Config.app_user.user_id.ToString()].TroopsSent++;
                    }
                },
                false //to not clear_donate because we don't want this after ClanUser.local_donate_unit
                );
        }

        return json;
    }

    #region clan
    /// <summary>
    /// Charges the clan creation price. It returns null whether the charge succeeds or not, so the
    /// charged json is not passed on from here.
    /// </summary>
    public static Hashtable process_local_create_clan(Hashtable json, RequestData request_data)
    {
        //Стоимость.
        Hashtable errors;
        Hashtable reward_params =
            Config.reward_manager.process_reward("create", SharedConfig.create_clan_price["reward"] as RewardData,
                                                 json, out errors, 1f);
        if (reward_params == null)
        {
            Config.reward_manager.process_errors(errors, request_data);
            request_data.skip();
            return null;

        }
        return null;
    }

    /// <summary>
    /// In friend training the request is skipped and the clan attack is only marked as used on the
    /// clan user. Otherwise the pending donations are cleared. json is kept in both cases.
    /// </summary>
    public static Hashtable process_local_use_clan_attack(System.Collections.Hashtable json, RequestData request_data)
    {
        if (Config.mode == StageMode.MODE_FRIEND_TRAINING)
        {
            request_data.skip();
            Config.app_user.ClanUser.fake_attack_used = true;
        }
        else
        {
            Config.app_user.ClanUser.clear_donate();
        }

        return json;
    }

    /// <summary>
    /// Accepts the command and keeps json without changing it.
    /// </summary>
    public static Hashtable process_local_set_disable_shield(Hashtable json, RequestData request_data)
    {
        return json;
    }
    #endregion

    #endregion

    #region Drop

    public static Hashtable process_local_try_drop(Hashtable json, RequestData request_data)
    {
        return DropManager.process_local_try_drop(json, request_data);
    }

    #endregion Drop

    #region Heroes

    /// <summary>
    /// Buys a hero by shop id. An already owned hero skips. A successful charge tracks the purchase
    /// and fires a produce quest event, yet returns null.
    /// </summary>
    public static Hashtable process_local_create_hero(Hashtable json, RequestData request)
    {
        int hero_id = (int)request.data["hero_id"];
        Baseclass hero_class = Shoppables.get_by_id(hero_id);

        HeroItem hero = HeroesManager.user_hero_by_id(hero_id);
        if (hero != null)
        {
            request.skip();
            return null;
        }

        Hashtable errors;
        Hashtable rewards = Config.reward_manager.process_reward("create", hero_class.costs, json, out errors, 1f);

        if (rewards == null)
        {
            Config.reward_manager.process_errors(errors, request);
            request.skip();
            return null;
        }

        StatisticsManager.track_create_hero(hero_class);
        QuestManager.add_object_event("produce", hero_class, 1, "add");
        return null;
    }

    public static Hashtable process_local_heal_hero(Hashtable json, RequestData request)
    {
        return HeroesManager.process_local_heal_hero(json, request);
    }

    public static Hashtable process_local_deploy_hero(Hashtable json, RequestData request)
    {
        return HeroesManager.process_local_deploy_hero(json, request);
    }

    public static Hashtable process_local_revert_hero(Hashtable json, RequestData request)
    {
        return HeroesManager.process_local_revert_hero(json, request);
    }

    public static Hashtable process_local_upgrade_hero(Hashtable json, RequestData request)
    {
        return HeroesManager.process_local_upgrade_hero(json, request);
    }

    public static Hashtable process_local_powerup_hero(Hashtable json, RequestData request)
    {
        return HeroesManager.process_local_powerup_hero(json, request);
    }

    public static Hashtable process_local_lvlup_hero(Hashtable json, RequestData request)
    {
        return HeroesManager.process_local_lvlup_hero(json, request);
    }

    #endregion

    public static Hashtable process_local_track_session_event(Hashtable json, RequestData request)
    {
        return FirstSessionManager.process_local_track_session_event(json, request);
    }

    /// <summary>
    /// Only the "set_object_level" action is handled, through the targeted object; any other action
    /// returns null without a skip.
    /// </summary>
    public static Hashtable process_local_cheat_action(Hashtable json, RequestData request_data)
    {
        string action = request_data.data["action"].ToString();

        switch (action)
        {
            case ("set_object_level"):
                return with_object(json, request_data, delegate(ObjectBase obj) { return obj.process_local_set_object_level(json, request_data); });
        }


        return null;
    }

    /// <summary>
    /// Grants the level-up reward for the user's current level, or the "default" entry when that
    /// level has none. For example, level "7" with no "7" entry uses "default". Always skipped.
    /// </summary>
    public static Hashtable process_local_levelup(Hashtable json, RequestData request_data)
    {
		
		request_data.skip();
	    string lvl = RtsHash.user(json)["level"].ToString();
		var rewards = SharedConfig.levels_rewards;
		string key = rewards.ContainsKey(lvl)?lvl.ToString():"default";
		

        RewardData reward = (rewards[key] as Hashtable)["reward"] as RewardData;
        Config.reward_manager.process_reward("pick", reward, json, 1f);
        return json;
    }

    /// <summary>
    /// The request's upgrades map upgrade id to skill index; each found upgrade (looked up with 0)
    /// takes its index, and unknown ids are ignored.
    /// </summary>
    public static Hashtable process_local_update_selected_skills(Hashtable data, RequestData request)
    {
        Hashtable skills = request.data["upgrades"] as Hashtable;

        foreach (DictionaryEntry skill in skills)
        {
            UserUpgrade upgrade = UpgradesManager.get_upgrade(int.Parse(skill.Key.ToString()), 0);
            if(upgrade != null)
                upgrade.skill_index = ((int) skill.Value);
        }

        // The map in the request is replaced by its JSON text, so the request carries a string
        // from here on.
        request.data["upgrades"] = skills.toJson();

        return null;
        
    }

	/// <summary>
	/// Without a free training, the extra training cost is charged and the gold spent is tracked as
	/// an absolute value. A free training is tracked as 0. A failed charge reports the errors and
	/// skips.
	/// </summary>
	public static Hashtable process_local_training_attack(Hashtable data, RequestData request)
	{
		if (!Config.app_user.has_free_training)
		{
			Hashtable errors;
			Hashtable rewards = Config.reward_manager.process_reward("buy_extra_training", SharedConfig.extra_train_cost["reward"] as RewardData, data, out errors, 1f);
			
			if (rewards == null)
			{
				Config.reward_manager.process_errors(errors, request);
				request.skip();
				return null;
			}
			
			//Track.
			int spent = Mathf.Abs((int)rewards["gold"]);
			StatisticsManager.track_use_gold("Training Attack", string.Empty, spent);
			StatisticsManager.track_training_attack(spent);
		}
		else
		{
			StatisticsManager.track_training_attack(0);
		}

		return data;
	}

    /// <summary>
    /// Accepts the command and keeps the state without changing it.
    /// </summary>
    public static Hashtable process_local_ask_open_map(Hashtable data, RequestData request)
    {
        return data;
    }

    /// <summary>
    /// Skips only when the token matches the stored one. This handler does not store a new token
    /// itself.
    /// </summary>
    public static Hashtable process_local_user_mob_token(Hashtable data, RequestData request)
    {
        string new_token = request.data["token"].ToString();

        if(new_token == Config.app_user.token)
        {
            request.skip();
        }

        return null;
    }
}
