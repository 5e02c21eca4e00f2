/*
 * Runs an extractor that builds up output over time and can be boosted, collected by its owner or
 * collected by a visiting friend. tick rebuilds output from get_current_fill and uses it to drive
 * the fill level, the collect icon and the boost effect. Boosting goes through boost, a
 * confirmation dialog and on_boost_confirm, which queues "boost"; process_local_boost then stores
 * the boost expiry in extra_input. Picking goes through execute_tool or execute_view_tool to pick,
 * which queues "pick" or "friend_pick"; the matching process_local method returns updated data
 * with output reset. The code treats -end_time as seconds of accumulation.
 */
using System.Collections;
using UnityEngine;

public class ExtractorBase : LootBuilding
{
    private GameObject _collect_icon;
    /// <summary>
    /// Accumulation value, in -end_time seconds, saved when a pick hit full storage; the icon stays
    /// hidden until EXTRACTOR_SHOW_ICON_DELAY seconds past it.
    /// </summary>
    private float hidden_time;
    private AutoDestroyEffect _boost_effect;

    protected override void tick()
    {
        base.tick();
        output = (PInt)get_current_fill();
        // Fill fraction for the prefab, e.g. output 50 with capacity 200 gives 0.25.
        progress = Mathf.Clamp((float)(int)output / (float)base_class.capacity, 0f, 1f);
        // Once the delay has passed, hidden_time is reset to 0 so later ticks compare against the
        // delay alone.
        if (-end_time >= hidden_time + Config.EXTRACTOR_SHOW_ICON_DELAY)
        {
            show_icon();
            hidden_time = 0f;
        }
        else
        {
            hide_icon();
        }
        refresh_boost_effect();
        if ((bool)_prefab)
        {
            update_prefab(progress);
        }
    }

    public override string get_status_text()
    {
        if (boosted)
        {
            // extra_input holds the boost expiry as server time, so this shows the remaining boost
            // seconds.
            return StringHelper.seconds_to_time(int.Parse(extra_input) - Config.scene.server_time);
        }
        return string.Empty;
    }

    private void refresh_boost_effect()
    {
        // Spawns the buff effect once per boost and parents it to the building at its origin.
        if (boosted && _boost_effect == null)
        {
            _boost_effect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/extractor_buff");
            _boost_effect.cachedTransform.parent = object_transform;
            _boost_effect.cachedTransform.localPosition = Vector3.zero;
        }
        if ((bool)_boost_effect && !boosted)
        {
            _boost_effect.destroy();
        }
    }

    protected override void init_friend_effects()
    {
        base.init_friend_effects();
        refresh_boost_effect();
    }

    /// <summary>
    /// The boost drop stores its gold cost as a negative value, so it is negated for the dialog.
    /// </summary>
    public void boost()
    {
        if (can_boost)
        {
            Hashtable drop = Config.reward_manager.get_drop("boost", base_class.costs);
            int num = -(int)drop["gold"];
            Hashtable _data = new Hashtable();
            _data.Add("title", LanguageManager.get_key("extractor_boost_title"));
            _data.Add("text", LanguageManager.get_key("extractor_boost_text"));
            _data.Add("gold", num);
            _data.Add("on_ok", new SimpleDelegate(on_boost_confirm));
            _data.Add("on_cancel", null);
            GoldActionDialog.show_dialog(_data);
        }
    }

    private void on_boost_confirm()
    {
        // Checked again because boost state can change while the dialog is open.
        if (can_boost)
        {
            string _command = "boost";
            Hashtable _data = new Hashtable();
            _data.Add("object_id", id);
            Config.request_queue.add_queued_command(_command, _data);
        }
    }

    public override void deactivate()
    {
        base.deactivate();
        if ((bool)_boost_effect)
        {
            _boost_effect.destroy();
        }
    }

    /// <summary>
    /// Subclasses override this overload; picks pass play_animation true.
    /// </summary>
    protected virtual void update_prefab(float percents, bool play_animation = false)
    {
    }

    protected override void update_prefab(float percents)
    {
        update_prefab(percents, false);
    }

    public override void hit(float damage, ObjectBase attacker, DamageType dt)
    {
        base.hit(damage, attacker, dt);
        // Reports the damaged fraction, e.g. 300 of 1000 hitpoints left reports 0.7.
        MonoSingleton<AttackManager>.Instance.extractor_damage(this, 1f - attributes.hitpoints / attributes.max_hitpoints.value);
    }

    private float get_boost_time()
    {
        // Returns how many elapsed seconds fell inside the boost window, capped by total elapsed
        // time. While active, 86400 minus the remaining time counts as boosted. For example, with
        // 80000 s remaining that gives 6400. After expiry, elapsed plus the negative remainder
        // counts: 10000 s elapsed with expiry 4000 s ago gives 6000. This relies on
        // process_local_boost setting a 24-hour window.
        int num = string.IsNullOrEmpty(extra_input) ? 0 : int.Parse(extra_input);
        float num2 = num - Config.scene.server_time;
        float num3 = -Mathf.Ceil(end_time);
        if (num2 > 0f)
        {
            num2 = 86400f - num2;
        }
        else
        {
            num2 = Mathf.Max(0f, Mathf.Min(86400f, num3 + num2));
        }
        return Mathf.Max(0f, Mathf.Min(num2, num3));
    }

    public int get_current_fill()
    {
        int num = base_class.capacity;
        int num2 = base_class.output_perhour;
        float boost_time = get_boost_time();
        float num3 = -Mathf.Ceil(end_time);
        // Base output plus boosted output, each truncated on its own and capped at capacity. For
        // example, 100 per hour over 7200 s with 3600 s boosted gives 200 + 100 = 300, which
        // becomes 250 if capacity is 250.
        return Mathf.Min(num, (int)(num3 / 3600f * (float)num2) + (int)(boost_time / 3600f * (float)num2));
    }

    private void show_icon()
    {
        // The icon is created by gui_manager on first use and reused afterwards.
        if (_collect_icon == null)
        {
            _collect_icon = Config.gui_manager.add_collect_for_object(this);
        }
        _collect_icon.SetActive(true);
    }

    private void hide_icon()
    {
        if ((bool)_collect_icon)
        {
            _collect_icon.SetActive(false);
        }
    }

    public GameObject icon
    {
        get
        {
            return _collect_icon;
        }
    }

    public override Hashtable process_local_pick(Hashtable json, RequestData RequestData)
    {
        // Clamps the requested count to the free money space. When storage is full, it also hides
        // the icon, reopens the base menu and shows an error.
        long num = (int)RequestData.data["count"];
        if ((long)Config.app_user.money + num > Config.app_user.max_money)
        {
            num = Config.app_user.max_money - Config.app_user.money;
            hidden_time = -end_time;
            hide_icon();
            base.execute_tool();
            Config.gui_manager.spawn_error_text(LanguageManager.get_key("storages_is_full"));
        }
        RequestData.data["count"] = num;
        MonoSingleton<SoundManager>.Instance.play("extractor_sbor", object_transform.position);
        // Skips the request when nothing can be taken or when it asks for more than the current
        // output.
        if (num <= 0 || (long)RequestData.data["count"] > (int)output)
        {
            RequestData.skip();
            return null;
        }
        Hashtable hashtable = to_json_data();
        hashtable["output"] = 0;
        // Converts the leftover output back into an end_time. The boost share is capped at half
        // the leftover, so the base and boosted parts add up to it again. For example, at 3600 per
        // hour (1 per second), output 500 and a pick of 300 leave 200. A boost time of 1000 gives
        // a boost share capped at 100, so end_time becomes -100.
        float num2 = (float)base_class.output_perhour / 3600f;
        float num3 = (int)output - num;
        float num4 = Mathf.Clamp(get_boost_time() * num2, 0f, num3 / 2f);
        float value = (num3 - num4) / num2;
        hashtable["end_time"] = -(int)value;
        update_prefab(0f, true);
        Hashtable hashtable2 = Config.reward_manager.process_reward("pick", base_class.costs, json, num);
        QuestManager.add_event("pick", "Extractor");
        Config.gui_manager.spawn_float_text_world("+" + hashtable2["money"].ToString(), object_transform.position, new Color(1f, 0.4f, 1f, 1f), 20);
        hide_icon();
        return hashtable;
    }

    public void pick()
    {
        if (Config.is_player_user())
        {
            // The count is the output at queue time; process_local_pick checks it against output
            // again.
            Config.request_queue.add_queued_command("pick", new Hashtable
            {
                {
                    "object_id",
                    id
                },
                {
                    "count",
                    (int)output
                }
            });
        }
        else if (Config.mode == StageMode.MODE_FRIEND_VIEW)
        {
            Config.request_queue.add_queued_command("friend_pick", new Hashtable
            {
                {
                    "object_id",
                    id
                },
                {
                    "count",
                    (int)output
                }
            });
        }
    }

    public override bool execute_tool()
    {
        // After the delay, selecting the building collects directly and returns whether output
        // would push money past max_money.
        if (-end_time >= Config.EXTRACTOR_SHOW_ICON_DELAY)
        {
            pick();
            return (int)output + Config.app_user.money > Config.app_user.max_money;
        }
        // Otherwise it opens the base menu and adds collect and boost buttons as they apply.
        base.execute_tool();
        if ((int)output > 0)
        {
            _current_menu.add_collect_button();
        }
        if (can_boost)
        {
            Hashtable drop = Config.reward_manager.get_drop("boost", base_class.costs);
            int gold = -(int)drop["gold"];
            _current_menu.add_boost_button(gold);
        }
        return true;
    }

    public bool can_boost
    {
        get
        {
            // Requires no upgrade in progress, no active boost and a boost drop defined for these
            // costs.
            return !is_upgrading && !boosted && Config.reward_manager.has_drop("boost", base_class.costs);
        }
    }

    public bool boosted
    {
        get
        {
            // Active until server time passes the stored expiry; an empty extra_input means not
            // boosted.
            return !string.IsNullOrEmpty(extra_input) && !(int.Parse(extra_input) < Config.scene.server_time);
        }
    }

    public override bool execute_view_tool()
    {
        if ((int)output > 0 && Config.mode == StageMode.MODE_FRIEND_VIEW)
        {
            // With money at max, only the error shows and control falls through to the base view
            // tool.
            if (Config.app_user.money == Config.app_user.max_money)
            {
                Config.gui_manager.spawn_error_text(LanguageManager.get_key("storages_is_full"));
            }
            else
            {
                pick();
                return false;
            }
        }
        return base.execute_view_tool();
    }

    public override Hashtable process_local_boost(Hashtable json, RequestData request_data)
    {
        if (!can_boost)
        {
            request_data.skip();
            return null;
        }
        Hashtable args;
        Hashtable hashtable = Config.reward_manager.process_reward("boost", base_class.costs, json, out args);
        // A null reward means the charge failed; its errors are reported and the request is
        // skipped.
        if (hashtable == null)
        {
            Config.reward_manager.process_errors(args, request_data);
            request_data.skip();
            return null;
        }
        int reward = -(int)hashtable["gold"];
        StatisticsManager.track_use_gold("Boost Extractor", base_class.item_name, reward);
        Hashtable hashtable2 = to_json_data();
        // Sets expiry 86400 s ahead; get_boost_time assumes this 24-hour length.
        hashtable2["extra_input"] = (Config.scene.server_time + 86400).ToString();
        return hashtable2;
    }

    public virtual Hashtable process_local_friend_pick(Hashtable json, RequestData request_data)
    {
        if ((long)Config.app_user.money >= Config.app_user.max_money)
        {
            Config.gui_manager.spawn_error_text(LanguageManager.get_key("storages_is_full"));
            request_data.skip();
            return null;
        }
        // The friend reward comes from the friend_pick table for the user's hq level, not from
        // this building's output.
        RewardData costs = ((SharedConfig.friend_pick["level" + Config.app_user.hq_level] as Hashtable)["reward"] as RewardData);
        Hashtable hashtable = Config.reward_manager.process_reward("pick", costs, json);
        Config.gui_manager.spawn_float_text_world("+" + hashtable["money"].ToString(), object_transform.position, new Color(1f, 0.4f, 1f, 1f), 20);
        QuestManager.add_event("collect", "friends_essence", int.Parse(hashtable["money"].ToString()));
        MonoSingleton<SoundManager>.Instance.play("extractor_sbor", object_transform.position);
        hide_icon();
        update_prefab(0f, true);
        // Tags the request with the id of the user being viewed.
        request_data.data["second_user_id"] = Config.current_user.user_id;
        Hashtable hashtable2 = to_json_data();
        hashtable2["output"] = 0;
        return hashtable2;
    }

    public override int object_mask(int caster_player)
    {
        if (player != caster_player)
        {
            return 72;
        }
        return 4;
    }

    public virtual void enable_friend_pick()
    {
        // Shows the extractor as full for friend collection: full prefab, output at capacity and
        // the icon visible.
        update_prefab(1f);
        output = (PInt)base_class.capacity;
        show_icon();
    }
}
