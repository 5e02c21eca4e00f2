/*
 * Runs a unit-training building whose queue is stored in extra_input as comma-separated
 * "classId:count" pairs, with the first pair being the unit now in production. get_extra_input
 * parses that string into a cached int[][] that the local command handlers change in place before
 * writing it back as a string. tick compares the current unit's remaining time against capacity to
 * drive the progress and stopped popups, and it queues at most one "tick" command per building.
 * The process_local_* handlers apply start, tick, finish, cancel and boost commands to a copy of
 * the building's JSON. The boost logic credits boosted seconds through end_boost_time,
 * produce_start_time and calculate_boost_time.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System;
using System.Collections.Generic;

public class UnitsFactoryBase : BuildingBase
{
    /// <summary>
    /// Cached parse of extra_input, where each entry is {class id, count}. It is reset to null in
    /// from_json_data so the next get_extra_input call parses again; shift_extra_input and
    /// process_local_cancel_produce write to it directly.
    /// </summary>
    private int[][] _parsed_extra_input;
    private UnitsShopDialog _dialog;
    private UnitsFactoryProgress _progress_factory;
    /// <summary>
    /// Popup shown while the current unit's time is up but its size does not fit the free capacity;
    /// tick closes it once a timer runs again, or when production has stopped.
    /// </summary>
    private UnitProduceStoped unit_produce_stoped;
    /// <summary>
    /// Server time at which the current unit's stage started. calculate_boost_time counts only the
    /// boost seconds after this point.
    /// </summary>
    private int produce_start_time;
    private AutoDestroyEffect _boost_effect;
    /// <summary>
    /// Running sum of queued stage lengths, used as the mobile notification delay. Start adds to
    /// it, cancel subtracts from it, and tick and finish reset it to 0.
    /// </summary>
    private int _total_lenght;

    /// <summary>
    /// Limits the number of distinct queue entries, not units, because start_produce adds to an
    /// existing entry's count when the class is already queued.
    /// </summary>
    private static int MAX_QUEUE_COUNT = 10;
	public override bool execute_tool()
	{
		base.execute_tool();
		
		// The train button is added only when a menu is open and the building is not upgrading.
		if(_current_menu && !is_upgrading)
		{
			_current_menu.add_train_button();
		}
		
        refresh_boost_effect();
		return true;
	}

    /// <summary>
    /// Keeps the visual buff in step with is_boosted: it spawns the effect as a child of the
    /// building when a boost is active and none exists, and destroys it once the boost has ended.
    /// </summary>
    private void refresh_boost_effect()
    {
        if (is_boosted && _boost_effect == null)
        {
            _boost_effect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/extractor_buff", 0f);
            _boost_effect.cachedTransform.parent = object_transform;                        
            _boost_effect.cachedTransform.localScale = new Vector3(2, 2, 2);     
            _boost_effect.cachedTransform.localPosition = Vector3.zero;
        }

        if (_boost_effect && !is_boosted)
        {
            _boost_effect.destroy();
        }
    }

    public override string get_status_text()
    {
        if (is_boosted)
        {
            // While boosted, the status text is the time left until end_boost_time; otherwise it
            // is empty.
            return StringHelper.seconds_to_time(end_boost_time - Config.scene.server_time, 4);
        }

        return string.Empty;
    }

    protected override void init_friend_effects()
    {
        base.init_friend_effects();
        refresh_boost_effect();
    }    
    
    public override bool can_upgrade()
    {   
        // Upgrading is allowed only when the inherited input value is 0 and the base class has a
        // non-empty produce setting.
        return input == 0 && !string.IsNullOrEmpty(base_class.produce);
    }

    public override void show_window(object param = null)
    {
        // The param's string form is looked up as a tag to choose the unit the shop dialog focuses
        // on. The dialog is kept so that tick can refresh its timers.
        Baseclass focus = null;
        if (param != null)
        {
           focus = Shoppables.get_baseclass_by_tag(param.ToString());
        }

        _dialog = UnitsShopDialog.show_dialog(new Hashtable()
         {
	          {"object", this},
             {"focus", focus}
         });
    }

    public bool producing
    {
        get
        {
            return !this.is_upgrading && !string.IsNullOrEmpty(this.extra_input);
        }
    }

    /// <summary>
    /// Seconds until the whole queue is done, ignoring capacity. end_time covers the current unit,
    /// and each later unit adds its stage_length; the first entry's count is lowered by one because
    /// that unit is already in end_time. ready_time projects when the queue ends, and half of the
    /// boost overlap up to that point is then subtracted. Example: one entry of 3 units with a
    /// stage of 60 and end_time 40 gives 40 + 120 = 160 when there is no boost overlap.
    /// </summary>
    public int total_end_time
    {
        get
        {
            if (!producing)
            {
                return 0;
            }

            int[][] input = this.get_extra_input();
            int end_time_p = Mathf.CeilToInt(this.end_time);

            int ready_time = produce_start_time + get_producing_unit().stage_length;

            for (int i = 0; i < input.Length; i++)
            {
                Baseclass bc = Shoppables.get_by_id(input[i][0]);
                int count = i == 0 ? input[i][1] - 1 : input[i][1];
                end_time_p += bc.stage_length * count;
                // When stage_length is odd, one second per unit is taken off the projected end.
                ready_time += bc.stage_length * count - (bc.stage_length % 2) * count;
            }

            ready_time = calculate_boost_time(ready_time) / 2;

            return end_time_p - ready_time;
        }
    }

    /// <summary>
    /// Like total_end_time, but it counts only the units that fit the free capacity. It
    /// dereferences get_producing_unit, so the queue must not be empty.
    /// </summary>
    public int produce_end_time
    {
        get
        {
            int[][] input = this.get_extra_input();
            int end_time_p = Mathf.CeilToInt(this.end_time);
            int total_capacity = UnitsCapacityManager.get_total_units_capacity();
            int current_size = UnitsCapacityManager.get_total_alive_units_size();

            int ready_time = produce_start_time + get_producing_unit().stage_length;

            for (int i = 0; i < input.Length; i++)
            {
                Baseclass bc = Shoppables.get_by_id(input[i][0]);
                int count = input[i][1];

                // At the first entry that would overflow, only the units that still fit are added,
                // and the loop then stops. Example: capacity 20, alive size 14, and a first entry
                // of 5 units of size 2 gives 6 / 2 = 3 units, minus 1 already in end_time, so 2
                // more stages.
                if (current_size + count * bc.size > total_capacity)
                {
                    int free_cound = Mathf.FloorToInt((float)((total_capacity - current_size) / bc.size)) - (i == 0 ? 1 : 0);
                    end_time_p += bc.stage_length * free_cound;
                    ready_time += bc.stage_length * free_cound + (bc.stage_length % 2) * free_cound;
                    break;
                }

                count -= i == 0 ? 1 : 0;

                end_time_p += bc.stage_length * count;
                // This projection adds the odd-length second, where total_end_time subtracts it.
                ready_time += bc.stage_length * count + (bc.stage_length % 2) * count;
                current_size += count * bc.size;
            }

            ready_time = calculate_boost_time(ready_time) / 2;

            return end_time_p - ready_time;
        }
    }    
    
    /// <summary>
    /// Queues a finish_produce command priced from produce_end_time. process_local_finish_produce
    /// later checks the gold against the user's balance.
    /// </summary>
    public void finish_produce()
    {
        SoundManager.Instance.play("unit_ready");

        Config.request_queue.add_queued_command("finish_produce", new Hashtable() {
            {"object_id", this.id}, 
            {"time", produce_end_time},
            {"input", extra_input},
            {"gold", CostsManager.get_gold_for_seconds_units(produce_end_time)}
        });
    }
	
	protected override void tick() 
	{
        base.tick();
		if (this.producing)
		{
            // The current unit's time, less any boost credit, has run out.
            if (this.unit_produce_time_left <= 0) 
            {
                if (this._progress_factory != null)
                {
                    SoundManager.Instance.play("unit_ready");
                    _progress_factory.close();
                    _progress_factory = null;
				}
				
                if (this.can_produce_current_unit)
                {
                    bool has_tick = false;
                    // A pending "tick" command for this building is looked for first, so repeated
                    // ticks queue only one.
                    Config.request_queue.with_commands("tick", (RequestData r) => {
                        if ((int)r.data["object_id"] == id)
                        {
                            has_tick = true;
                        }
                    });

                    if (!has_tick)
                    {
                        Config.request_queue.add_queued_command("tick", new Hashtable() {{"object_id", this.id}});
                    }
                }
                else
                {
                    // When the unit does not fit, end_time is cleared and the stopped popup is
                    // shown once.
                    end_time = 0;
                    if (unit_produce_stoped == null)
                    {
                        unit_produce_stoped = Config.gui_manager.show_unit_produce_stoped_for_factory(this);
                    }
                }

                if (this._dialog)
                {
                    _dialog.refresh_time();
                }
                progress = 1;
            }
            else 
            {
                if (this._progress_factory == null)
                {
                    this._progress_factory = Config.gui_manager.show_progress_for_factory(this);
                    this._progress_factory.upgrade_icon(this.get_producing_unit().shop_icon);
                }

                if (this.unit_produce_stoped != null)
                {
                    this.unit_produce_stoped.close();
                    this.unit_produce_stoped = null;
                }

                int stage_length = get_producing_unit().stage_length;
                // Boosted seconds count as elapsed time. Example: stage 60, end_time 30, no boost
                // gives 1 - 30 / 60 = 0.5.
                progress = Mathf.Clamp01(1f - (end_time - boost_time)/stage_length);

                this._progress_factory.update_progress(progress, StringHelper.seconds_to_time(unit_produce_time_left, 2));
                if (this._dialog)
                {
                    _dialog.refresh_time();
                }
            }
		}
        else if (end_time - boost_time <= 0 || is_upgrading)
        {
            if (this._progress_factory != null)
            {
                this._progress_factory.close();
                this._progress_factory = null;
            }

            if (this.unit_produce_stoped != null)
            {
                this.unit_produce_stoped.close();
                this.unit_produce_stoped = null;
            }
        }
	}

    /// <summary>
    /// Returns the class of the first queue entry, or null for an empty queue.
    /// </summary>
    public Baseclass get_producing_unit() 
    {
        int[][] input = this.get_extra_input();
        
        if (input.Length > 0)
        {
            return Shoppables.get_by_id(input[0][0]);
        }

        return null;
    }

    public override void from_json_data(Hashtable data)
    {
        // The cache is cleared before the base applies the new data so that the new extra_input is
        // parsed again.
        this._parsed_extra_input = null;
        base.from_json_data(data);

        if (produce_start_time == 0)
        {
            var unit = get_producing_unit();
            if (unit != null)
            {
                // On first load the start time is rebuilt from the remaining end_time. Example:
                // server time 1000, end_time 20 and stage 60 give 960.
                produce_start_time = Config.scene.server_time + (int)end_time - unit.stage_length;
            }
        }
    }

    public static List<Baseclass> get_produce_classes_by_baseclass(Baseclass bc)
    {
        // Resolves the "_units_produce" class names in order into Baseclass objects.
        string[] array = bc.get_param<string[]>("_units_produce");
        Baseclass[] result = new Baseclass[array.Length];

        for (int i = 0; i < array.Length; i++)
        {
            result[i] = ObjectBase.class_baseclass_from_name(array[i]);
        }

        return new List<Baseclass>(result);
    }

    public List<Baseclass> get_produce_classes()
    {
        return get_produce_classes_by_baseclass(this.base_class);
    }

    protected override void on_building_finish(Baseclass finished_baseclass)
    {
        // Mobile builds do nothing here, and level 1 or below defers to the base handler.
        if (Config.is_mobile)
        {
            return;
        }
        if (finished_baseclass.level <= 1)
        {
            base.on_building_finish(finished_baseclass);
            return;
        }
        string[] classes = finished_baseclass.get_param<string[]>("_units_produce");
        string[] current_classes = base_class.get_param<string[]>("_units_produce");
        // Looks for the first class that the finished level can produce and the current one
        // cannot. A wall post is offered only for the highest-level factory and only when AddPost
        // accepts it, and the loop stops after that first new class either way.
        foreach (string classname in classes)
        {
            if (current_classes.Contains(classname))
                continue;

            Baseclass new_unit = ObjectBase.class_baseclass_from_name(classname);
            if (FieldCacheManager.check_highest_level_factory(finished_baseclass) && WallPostManager.AddPost(PostsList.POST_NEW_UNIT.name, new_unit.item_name))
            {
                Hashtable args = new Hashtable()
                {
                    { "post", PostsList.POST_NEW_UNIT },
                    { "tag", new_unit.item_name},
                    { "params", new object[] { LanguageManager.get_key(new_unit.name) } }
                };            
                WallPostDialog.init_wall_post(args);
            }
            break;
        }
    }

    /// <summary>
    /// Total size of all queued units, counted in capacity units rather than seconds.
    /// </summary>
    public int get_total_queue_length()
    {
        int result = 0;
        int[][] input = this.get_extra_input();
        for (int i = 0; i < input.Length; i++)
        {
            result += Shoppables.get_by_id(input[i][0]).size * input[i][1];
        }

        return result;
    }

    /// <summary>
    /// Total number of queued units across all entries.
    /// </summary>
    public int get_total_queue_count()
    {
        int result = 0;
        int[][] input = this.get_extra_input();

        for (int i = 0; i < input.Length; i++)
        {
            result += input[i][1];
        }

        return result;
    }

    /// <summary>
    /// Returns the cached array, so callers that change entries also change the cache. Example:
    /// "12:3,7:1" parses to {{12,3},{7,1}}. An empty string caches an empty array, and a malformed
    /// pair makes int.Parse throw.
    /// </summary>
    public int[][] get_extra_input()
    {
        if (this._parsed_extra_input != null)
        {
            return this._parsed_extra_input;
        }

        if (string.IsNullOrEmpty(this.extra_input))
        {
            this._parsed_extra_input = new int[0][];
            return this._parsed_extra_input;
        }

        var inputs = this.extra_input.Split(',');
        var result = new int[inputs.Length][];
        for (int i = 0; i < inputs.Length; i++)
        {
            var tmp = inputs[i].Split(':');
            result[i] = new int[2] { int.Parse(tmp[0]), int.Parse(tmp[1]) };
        }

        this._parsed_extra_input = result;

        return this._parsed_extra_input;
    }

    /// <summary>
    /// Turns parsed entries back into the "id:count,id:count" form that get_extra_input reads.
    /// </summary>
    string extra_input_to_string(int[][] parsed_input) 
    {
        var tmp = new string[parsed_input.Length];

        for (int i = 0; i < parsed_input.Length; i++)
        {
            tmp[i] = parsed_input[i][0].ToString() + ":" + parsed_input[i][1].ToString();
        }


        return string.Join(",", tmp);
    }

    /// <summary>
    /// Takes one unit off the first entry and returns its class id, or 0 for an empty queue. When
    /// the count reaches zero the array is replaced by input.Shift(), and the result is stored as
    /// the cache.
    /// </summary>
    int shift_extra_input() 
    {
        int[][] input = this.get_extra_input();

        if (input.Length > 0) 
        {
            int result = input[0][0];
            input[0][1] --;

            if (input[0][1] <= 0) 
            {
                input = input.Shift();
            }

            this._parsed_extra_input = input;
            return result;
        }

        return 0;
    }

    public bool can_produce_current_unit 
    {
        get 
        {
            var unit = get_producing_unit();
            // The next unit fits only if alive size plus its size stays within total capacity.
            return unit != null && UnitsCapacityManager.get_total_alive_units_size() + unit.size <= UnitsCapacityManager.get_total_units_capacity();
        }
    }
    	
	/// <summary>
	/// Applies a queued start_produce command. The JSON snapshot is taken before any change, the
	/// cost is charged under a "create_" key built from the unit level minus one, and the unit
	/// joins an existing entry of its class or a new one at the end.
	/// </summary>
	public override Hashtable process_local_start_produce(Hashtable json, RequestData request) 
	{
        Baseclass baseclass = Shoppables.get_by_id((int)request.data["item_id"]);
        Hashtable old_json_data = this.to_json_data();
        int[][] input = this.get_extra_input();

        if (input.Length >= MAX_QUEUE_COUNT)
        {
            request.skip();
            return null;
        }

        Hashtable costs = null;
        // A null result means the cost could not be paid, so a money dialog is shown and the
        // request is skipped.
        Hashtable result_json = Config.reward_manager.process_reward("create_" + (UpgradesManager.get_unit_level(baseclass) - 1), baseclass.costs, json, out costs);

        if (result_json == null)
        {
            Hashtable income = Config.reward_manager.get_drop("create_" + (UpgradesManager.get_unit_level(baseclass) - 1), baseclass.costs);
            costs["money"] = (long)costs["money"];
            NoMoneyDialog.show_dialog(new Hashtable() { { "money", costs["money"]}, {"request", request}, {"show_buy_money", true} });
            request.skip();
            return null;
        }

        StatisticsManager.track_produced_unit(baseclass);
        request.data["l"] = UpgradesManager.get_unit_level(baseclass) - 1;

        if (input.Length > 0) 
        {
            bool founded = false;

            for (int i = 0; i < input.Length; i++)
            {
               if (input[i][0] == baseclass.class_id)
               {
                   input[i][1] ++;
                   founded = true;
                   break;
               }
            }

            if (!founded) 
            {
                System.Array.Resize(ref input, input.Length + 1);
                input[input.Length - 1] = new int[2] { baseclass.class_id, 1 };
            }
        }
        else 
        {
			// An empty queue starts the first unit at once with its full stage length and clears
			// the output flag.
			System.Array.Resize(ref input, input.Length + 1);
            input[input.Length - 1] = new int[2] { baseclass.class_id, 1 };
            old_json_data["end_time"] = baseclass.stage_length;
            produce_start_time = Config.scene.server_time;

            old_json_data["output"] = 0;
        }

		_total_lenght += baseclass.stage_length;
        
        if (Config.is_mobile)
        {
            NotificationManager.Instance.schedule_local_notification(_total_lenght, LanguageManager.get_key("notification_units_ready"), id, CalendarUnit.Era, 0);
        }
		
        // The updated queue is returned as the extra_input string.
        old_json_data["extra_input"] = extra_input_to_string(input);

        return old_json_data;
    }
		           	
    /// <summary>
    /// Applies a queued tick and completes every unit whose time, less the boost credit, has run
    /// out. Looping lets several units finish in one command after a long gap.
    /// </summary>
    public override Hashtable process_local_tick(Hashtable json, RequestData request)
    {
        Hashtable old_json_data = this.to_json_data();
        int total_capacity = UnitsCapacityManager.get_total_units_capacity();
        int current_size = UnitsCapacityManager.get_total_alive_units_size();
        request.data["total_capacity"] = total_capacity;
        request.data["current_size"] = current_size;

        float boost_t = boost_time;
        while (this.end_time - boost_t <= 0f)
        {
            Baseclass producing_unit = get_producing_unit();
            if (producing_unit != null)
            {
                current_size += producing_unit.size;
                // When the unit does not fit, output is set to 1 to mark a capacity stall and
                // end_time is cleared.
                if (current_size > total_capacity)
                {
                    old_json_data["output"] = 1;
                    this.end_time = 0;
                    break;
                }

                int unit_id = shift_extra_input();

                ItemsManager.add_user_item(json, unit_id, 1);

                if (!TutorialManager.tutorial_active)
                {
                    QuestManager.add_event("produce", producing_unit.tag, 1, UpgradesManager.get_unit_level(producing_unit));
                }

                if (TutorialManager.is_after_tutorial_time)
                {
                    StatisticsManager.track_time_event("Produced " + producing_unit.item_name, TutorialManager.after_tutorial_minute);
                }

                _total_lenght = 0;
                if (this._parsed_extra_input.Length > 0)
                {
                    Baseclass next_unit_to_produce = Shoppables.get_by_id(this._parsed_extra_input[0][0]);
					// After a stall, the next unit restarts with its full stage.
					if((int)output == 1)
					{
						this.end_time = next_unit_to_produce.stage_length;
						old_json_data["output"] = 0;
					}
					else
					{
                        // Otherwise the boost credit is used up at no more than half of the
                        // finished stage per unit, and the start time moves back by the same
                        // amount. Example: stage 60, next stage 40, boost_t 50, end_time 0 gives
                        // -30, then boost_t 20, then end_time 10; since 10 - 20 <= 0, the loop
                        // goes on to the next unit.
                        if (boost_t > 0)
                        {
                            this.end_time -= Mathf.Min(boost_t, producing_unit.stage_length / 2);
                            produce_start_time -= (int)Mathf.Min(boost_t, producing_unit.stage_length / 2);
                            boost_t = Mathf.Max(0, boost_t - producing_unit.stage_length/2);
                        }

                        this.end_time += next_unit_to_produce.stage_length;
						produce_start_time += producing_unit.stage_length;
					}
                }
            }
            else
            {
                // Once the queue is empty, the end time, queue and output flag are all cleared.
                old_json_data["end_time"] = 0;
                old_json_data["extra_input"] = string.Empty;
                old_json_data["output"] = 0;
                return old_json_data;
            }
        }
        old_json_data["end_time"] = this.end_time;
        if (this._parsed_extra_input != null)
        {
            old_json_data["extra_input"] = extra_input_to_string(this._parsed_extra_input);
        }
        else
        {
            old_json_data["extra_input"] = string.Empty;
        }

        return old_json_data;
    }

    /// <summary>
    /// Applies a paid speed-up. Entries are drained in order while the free capacity covers a
    /// unit's size, and the loop stops at the first entry that is not fully drained. Example: free
    /// 5 with {A size 2 ×3, B size 1 ×2} gives A 2 units, leaves 1 free, and leaves B untouched.
    /// </summary>
    public override Hashtable process_local_finish_produce(Hashtable json, RequestData request)
    {
        if (!producing)
        {
            request.skip();
            return null;
        }
        int gold = (int)request.data["gold"];

        if (gold > Config.app_user.gold)
        {
            NoGoldDialog.show_dialog(new Hashtable()
            {
                {"timer", new NoGoldTimerDelegate(get_upgrade_timeleft)}, {"object", this}
            });
            request.skip();
            return null;
        }

        int[][] input = this.get_extra_input();
        int total_costs = 0;
        int added_to_capacity = 0;

        int total_capacity = UnitsCapacityManager.get_total_units_capacity() - UnitsCapacityManager.get_total_alive_units_size();
        int temp_capacity = 0;
        _total_lenght = 0;
        request.data.Add("free_count", total_capacity);
        var path = new Dictionary<Baseclass, int>();
        for (int i = 0; i < input.Length; i++)
        {
			temp_capacity = 0;
            Baseclass bc = Shoppables.get_by_id(input[i][0]);
            added_to_capacity = input[i][1];
            while (input[i][1] > 0 && total_capacity >= bc.size)
            {
                ItemsManager.add_user_item(json, input[i][0], 1);
                input[i][1] --;
                total_capacity -= bc.size;
                temp_capacity += bc.stage_length;
            }

            total_costs += temp_capacity;
            added_to_capacity -= input[i][1];

            if (added_to_capacity > 0)
            {
                // path keys must be unique, which holds while each class has only one queue entry,
                // as start_produce ensures.
                path.Add(bc, temp_capacity);
            }
			
			
            if (!TutorialManager.tutorial_active)
            {
                QuestManager.add_event("produce", bc.tag, added_to_capacity, UpgradesManager.get_unit_level(bc));
            }

            if (TutorialManager.is_after_tutorial_time)
            {
                StatisticsManager.track_time_event("Produced " + bc.item_name, TutorialManager.after_tutorial_minute, added_to_capacity);
            }

            if (input[i][1] != 0) 
            {
                break;
            }
        }

        var new_input = new List<int[]>();

        for (int i = 0; i < input.Length; i++)
        {
            if (input[i][1] > 0)
            {
                new_input.Add(input[i]);
            }
        }

        input = new_input.ToArray();

        Hashtable old_json_data = this.to_json_data();

        foreach (var kv in path)
        {
            // Gold spent is split across classes in proportion to their skipped stage seconds.
            StatisticsManager.track_use_gold("Finish units:" + base_class.item_name, kv.Key.item_name, (float)kv.Value / total_costs * gold);
        }
		
        if (input.Length > 0)
        {
			old_json_data["end_time"] = Shoppables.get_by_id(input[0][0]).stage_length;
            old_json_data["extra_input"] = extra_input_to_string(input);
            // Leftover units mean capacity ran out, so output 1 marks the stall and the next unit
            // waits with its full stage.
            old_json_data["output"] = 1;
        }
        else
        {
            NotificationManager.Instance.cancel_local_notification(id);
            old_json_data["end_time"] = 0;
            old_json_data["extra_input"] = string.Empty;
            old_json_data["output"] = 0;
        }
        TutorialManager.use_boost = true;

        RtsHash.add_user_gold(json, -gold);

        return old_json_data;
    }

    /// <summary>
    /// Removes one unit from the entry at index and refunds it under a "cancel_" key. An index past
    /// the end skips the request.
    /// </summary>
    public override Hashtable process_local_cancel_produce(Hashtable json, RequestData request)
    {
        int index = (int)request.data["index"];
        int[][] input = get_extra_input();

        if (index < input.Length)
        {
            int unit_id = input[index][0];
            input[index][1]--;
            bool remove = false;

            if (input[index][1] <= 0)
            {
                input = input.RemoveAt(index);
                remove = true;
            }

            Baseclass bc = Shoppables.get_by_id(unit_id);
            _total_lenght -= bc.stage_length;
            
            if (Config.is_mobile)
            {
                if (_total_lenght > 0)
                {
                    // The mobile notification is rescheduled for the shorter total or cancelled
                    // when nothing remains.
                    NotificationManager.Instance.schedule_local_notification(_total_lenght, LanguageManager.get_key("notification_units_ready"), id, CalendarUnit.Era, 0);
                }
                else
                {
                    NotificationManager.Instance.cancel_local_notification(id);
                    _total_lenght = 0;
                }
            }

            Config.reward_manager.process_reward("cancel_" + (UpgradesManager.get_unit_level(bc) - 1), bc.costs, json);
            request.data["l"] = UpgradesManager.get_unit_level(bc) - 1;
            Hashtable old_json_data = this.to_json_data();

            // Removing the head entry makes the next unit start with its full stage, or makes
            // end_time 0 when the queue is empty.
            if (index == 0 && remove)
            {
                if (input.Length > 0)
                {
                    bc = Shoppables.get_by_id(input[0][0]);
                    old_json_data["end_time"] = bc.stage_length;
                }
                else
                {
                    old_json_data["end_time"] = 0;
                }
            }

            if (this._progress_factory)
            {
                this._progress_factory.close();
            }

            this._parsed_extra_input = input;


            // Every cancel restarts the current stage's clock at the present server time.
            produce_start_time = Config.scene.server_time;
            old_json_data["extra_input"] = extra_input_to_string(this._parsed_extra_input);

            return old_json_data;
        }

        request.skip();
        return null;
    }

    /// <summary>
    /// Applies a paid boost, skipping the request while upgrading or when the cost cannot be paid.
    /// </summary>
    public override Hashtable process_local_boost(Hashtable json, RequestData request_data)
    {
        if (is_upgrading)
        {
            request_data.skip();
            return null;
        }

        Hashtable costs_result;
        Hashtable result_json = Config.reward_manager.process_reward("boost", base_class.costs, json, out costs_result);

        if (result_json == null)
        {
            Config.reward_manager.process_errors(costs_result, request_data);
            request_data.skip();
            return null;
        }

        int gold_spend = -(int)result_json["gold"];

        StatisticsManager.track_use_gold("Boost Barracks", base_class.item_name, gold_spend);

        Hashtable old_json_data = this.to_json_data();

        // The new boost window ends barracks_boost_time seconds from now.
        old_json_data["end_boost_time"] = SharedConfig.barracks_boost_time + Config.scene.server_time;

        int new_boost_time = boost_time;

        // Credit from an earlier window that overlaps this production is taken off end_time now,
        // because the new end_boost_time would otherwise leave it out of calculate_boost_time.
        if (new_boost_time > 0)
        {
            old_json_data["end_time"] = end_time - new_boost_time;
        }

        return old_json_data;
    }

    protected override void play_select_sound()
    {
        SoundManager.Instance.play("select_military_building", object_transform.position);
    }    

    /// <summary>
    /// Speed-up is refused while start_produce or cancel_produce commands for this building are
    /// still queued, because they are about to change the queue being priced.
    /// </summary>
    public bool CanSpeedUp
    {
        get
        {
            bool has_requests = false;
            Config.request_queue.with_commands("start_produce", (RequestData r) =>
            {
                int object_id = (int)r.data["object_id"];
                if (object_id == this.id)
                {
                    has_requests = true;
                }
            });

            if (has_requests)
            {
                return false;
            }


            Config.request_queue.with_commands("cancel_produce", (RequestData r) =>
            {
                int object_id = (int)r.data["object_id"];
                if (object_id == this.id)
                {
                    has_requests = true;
                }
            });

            return !has_requests;
        }
    }

    /// <summary>
    /// Asks for confirmation with the boost gold cost. on_boost_confirm checks can_boost again
    /// before queueing the command.
    /// </summary>
    public void boost()
    {
        if (can_boost)
        {
            Hashtable costs = Config.reward_manager.get_drop("boost", base_class.costs);
            int gold_costs = -(int)costs["gold"];

            GoldActionDialog.show_dialog(new Hashtable {
                {"title", LanguageManager.get_key("barracks_boost_title")}, {"text", LanguageManager.get_key("barracks_boost_text")},
                {"gold", gold_costs}, {"on_ok", (SimpleDelegate)this.on_boost_confirm}, {"on_cancel", null}
            });
        }
    }

    private void on_boost_confirm()
    {
        if (can_boost)
        {
            Config.request_queue.add_queued_command("boost", new Hashtable() { { "object_id", id } });
        }
    }

    bool is_boosted
    {
        get
        {
            // The end second itself still counts as boosted.
            return end_boost_time >= Config.scene.server_time;
        }
    }

    bool can_boost
    {
        get
        {
            // A boost needs no upgrade in progress, no active boost and no boost command already
            // pending.
            if (is_upgrading || is_boosted)
            {
                return false;
            }

            bool is_boost_requested = false;
            Config.request_queue.with_commands("boost", (RequestData r) =>
            {
                if ((int)r.data["object_id"] == id)
                {
                    is_boost_requested = true;
                }
            });

            return !is_boost_requested;
        }
    }

    public int boost_time
    {
        get
        {
            return calculate_boost_time(Config.scene.server_time);
        }
    }

    /// <summary>
    /// Remaining seconds for the current unit, with the boost credit capped at half its stage.
    /// Example: stage 60, end_time 40 and boost_time 50 give 40 - 30 = 10, never below 0.
    /// </summary>
    public float unit_produce_time_left
    {
        get
        {
            float unit_produce_start_boost_time = 0;
            
            if (producing && produce_start_time < end_boost_time)
            {
                var unit = get_producing_unit();

                float half_stage = unit.stage_length / 2;
                unit_produce_start_boost_time = Mathf.Min(half_stage, boost_time);                    
            }

            return Mathf.Max(0, end_time - unit_produce_start_boost_time);
        }
    }

    /// <summary>
    /// Returns the seconds in which the boost window overlaps production, up to current_time.
    /// Example: start 100, window end 500 and duration 300 give a window start of 200, so a current
    /// time of 350 yields 150. It returns 0 if production began after the window ended.
    /// </summary>
    int calculate_boost_time(int current_time)
    {
        if (produce_start_time >= end_boost_time)
        {
            return 0;
        }

        int boost_time = 0;

        int boost_start_time = end_boost_time - SharedConfig.barracks_boost_time;
        int start_time = Mathf.Max(produce_start_time, boost_start_time);
        int end_time = Mathf.Min(current_time, end_boost_time);

        boost_time = Mathf.Max(0, end_time - start_time);

        return boost_time;
    }

    protected override bool check_speedup()
    {
        if (!producing)
        {
            return base.check_speedup();
        }

        // While producing, the price comes from total_end_time, and finish_produce is queued only
        // if the user's gold covers it.
        int gold = CostsManager.get_gold_for_seconds_units(total_end_time);

        if (gold <= Config.app_user.gold)
        {
            this.finish_produce();
			return true;
        }
		
		return false;
    }
}
