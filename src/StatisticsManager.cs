/*
 * Sends game events to a set of analytics services, calling each one only when its static
 * is_enabled flag is set, so callers never need to know which services are switched on.
 * init_statistics sets up the enabled services once, guarded by _inited, and launch then reports
 * the app start to them. The other methods are stateless forwarders that pass their arguments on,
 * or reshape them for each service. GAService mostly receives custom_event calls whose category
 * strings are joined with colons, while DeltaDNAService and the others get typed calls. Payment
 * and gold-spending events, and the payment-window hook, are dropped for tester accounts unless
 * the shared config enables test transactions.
 */
using System.Collections;
using UnityEngine;
using socialapi;
using Statistics;

public class StatisticsManager
{
    /// <summary>
    /// Copied into GAService and DeltaDNAService just before their Init, so a change only takes
    /// effect if it is made before init_statistics runs.
    /// </summary>
    private static bool _enable_debug = false;

    /// <summary>
    /// Runs Init on each enabled service at most once per process, because later calls find _inited
    /// already true. Debug flags are assigned before Init so the services see them during setup.
    /// </summary>
    public static void init_statistics()
    {
        if (!_inited)
        {
            if (GAService.is_enabled)
            {
                GAService.Instance.enable_debug = _enable_debug;
                GAService.Instance.Init();
            }

            if (PlaynomicsService.is_enabled)
            {
                PlaynomicsService.Instance.Init();
            }

            if (DORDAVIOService.is_enabled)
            {
                DORDAVIOService.Instance.Init();
            }

            if (KontagentService.is_enabled)
            {
                KontagentService.Instance.Init();
            }

            if (DeltaDNAService.is_enabled)
            {
                DeltaDNAService.Instance.enable_debug = _enable_debug;
                DeltaDNAService.Instance.Init();
            }

            if (ADXService.is_enabled)
            {
                ADXService.Instance.Init();
            }

            // Set even when no service is enabled, so is_inited reads true after the first call
            // whichever services actually started.
            _inited = true;
        }
    }

    /// <summary>
    /// Guards init_statistics and backs is_inited; nothing in this class clears it, and reset
    /// leaves it untouched.
    /// </summary>
    static bool _inited = false;

    /// <summary>
    /// Only KontagentService is reset here; the state of the other services is left as it is.
    /// </summary>
    public static void reset()
    {
        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.reset();
        }
    }

    public static void update_ab_version()
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.update_ab_version();
        }
    }

    /// <summary>
    /// Nothing here calls Init, so each service receives on_launch in whatever state
    /// init_statistics left it. PlaynomicsService gets no launch call.
    /// </summary>
    public static void launch()
    {
        if (DORDAVIOService.is_enabled)
        {
            DORDAVIOService.Instance.on_launch();
        }

        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.on_launch();
        }

        if (GAService.is_enabled)
        {
            GAService.Instance.on_launch();
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.on_launch();
        }

        if (ADXService.is_enabled)
        {
            ADXService.Instance.on_launch();
        }
    }

    /// <summary>
    /// The same array of user ids is passed unchanged to each enabled service.
    /// </summary>
    public static void invite_event(string[] user_ids)
    {
        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.invite_event(user_ids);
        }

        if (GAService.is_enabled)
        {
            GAService.Instance.invite_event(user_ids);
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.invite_event(user_ids);
        }
    }

    /// <summary>
    /// Only KontagentService and DORDAVIOService record wall posts.
    /// </summary>
    public static void post_event(WallPostImageType wall_post)
    {
        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.post_event(wall_post);
        }

        if (DORDAVIOService.is_enabled)
        {
            DORDAVIOService.Instance.post_event(wall_post);
        }
    }

    public static void update_event()
    {
    }

    public static void buy_for_gold_event(string item_name, int gold_cost)
    {
    }

    /// <summary>
    /// The key, item id, real amount and virtual amount go unchanged to all six services when
    /// enabled. The whole call is skipped when track_transactions is false, which means a tester
    /// account with test tracking switched off.
    /// </summary>
    public static void track_payment(string key, string item_id, float real, int virt)
    {
        if (!track_transactions) return;

        if (GAService.is_enabled)
        {
            GAService.Instance.track_payment(key, item_id, real, virt);
        }

        if (DORDAVIOService.is_enabled)
        {
            DORDAVIOService.Instance.track_payment(key, item_id, real, virt);
        }

        if(PlaynomicsService.is_enabled)
        {
            PlaynomicsService.Instance.track_payment(key, item_id, real, virt);
        }

        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.track_payment(key, item_id, real, virt);
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_payment(key, item_id, real, virt);
        }

        if (ADXService.is_enabled)
        {
            ADXService.Instance.track_payment(key, item_id, real, virt);
        }
    }

    /// <summary>
    /// Counts the unit's skills whose unlock level, the Hashtable value, is at or below the unit's
    /// current level. For example, skills unlocking at 1, 5 and 10 on a level 6 unit give
    /// skills_count 2, so the choice is reported; at level 3 the count is 1 and nothing is sent.
    /// </summary>
    public static void track_user_selected_skill(Baseclass unit, int skill_index)
    {
        int skills_count = 0;
        int unit_level = UpgradesManager.get_unit_level(unit, 0);
        Hashtable skills = unit.get_param<Hashtable>("_skills");

        // Each value is unboxed as int, so the _skills table must hold ints; any other value type
        // throws InvalidCastException.
        foreach (DictionaryEntry entry in skills)
        {
            if ((int)entry.Value <= unit_level)
            {
                skills_count++;
            }
        }

        // Only track if user has selected a skill from 
        // at least 2 available skills.
        if (skills_count > 1)
        {
            if (GAService.is_enabled)
            {
                GAService.Instance.track_user_selected_skill(unit, skill_index, skills_count);
            }

            if (DeltaDNAService.is_enabled)
            {
                DeltaDNAService.Instance.track_user_selected_skill(unit, skill_index, skills_count);
            }
        }
    }

    public static void track_user_pvp_battle()
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.track_user_pvp_battle();
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_user_pvp_battle();
        }
    }

    /// <summary>
    /// Only shows whether init_statistics has run, not whether any service set itself up.
    /// </summary>
    public static bool is_inited
    {
        get
        {
            return _inited;
        }
    }

    /// <summary>
    /// ADXService gets a level-up call without the level number.
    /// </summary>
    public static void track_level_up(int level)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.track_level_up(level);
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_level_up(level);
        }

        if (ADXService.is_enabled)
        {
            ADXService.Instance.track_levelup();
        }
    }

    public static void track_daily_bonus(int day)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.track_daily_bonus(day);
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_daily_bonus(day);
        }
    }

    /// <summary>
    /// The event name, department and amount are forwarded unchanged to GAService and
    /// DeltaDNAService.
    /// </summary>
    public static void track_spice_income(string event_name, string department, float value)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.track_spice_income(event_name, department, value);
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_spice_income(event_name, department, value);
        }
    }

    public static void track_quest_completed(QuestBase quest)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.track_quest_completed(quest);
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_quest_completed(quest);
        }
    }

    /// <summary>
    /// GAService gets the minute inside its category string, so minute 15 gives "Time Events:Minute
    /// 15". DeltaDNAService gets the minute as its own argument and the value truncated to int, so
    /// 2.7 arrives as 2.
    /// </summary>
    public static void track_time_event(string event_name, int minute, float value = 1)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event(event_name, "Time Events:Minute " + minute, value);
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_time_event(event_name, minute, (int)value);
        }
    }

    /// <summary>
    /// For GAService the minute itself becomes the event name under a fixed category.
    /// DeltaDNAService gets a fixed event name with the minute and a count of 1.
    /// </summary>
    public static void track_in_game_at_minute(int minute)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event(minute.ToString(), "Time Events:In Game At Minute");
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_time_event("In Game At Minute", minute, 1);
        }
    }

    /// <summary>
    /// Integer division rounds the rating down to a multiple of 50 for both services: 137 becomes
    /// 100 and 49 becomes 0. The GAService category has no space before the number, as in "Finish
    /// Build:Rating100".
    /// </summary>
    public static void track_finish_building(string building_name, int rating)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event(building_name, "Finish Build:Rating" + (rating / 50) * 50);
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_finished_building(building_name, (rating / 50) * 50);
        }
    }

    public static void track_gift_send(string gift_name)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event(gift_name, "friend_gift");
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_gift_send(gift_name);
        }
    }

    /// <summary>
    /// The step name and the "Tutorial" label go to GAService and KontagentService; Kontagent also
    /// gets two null arguments and a count of 1.
    /// </summary>
    public static void track_tutorial_step(string step_name)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event(step_name, "Tutorial");
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_tutorial_step(step_name);
        }

        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.track_event(step_name, "Tutorial", null, null, 1);
        }
    }

    /// <summary>
    /// GAService gets the duration in minutes, rounded up to two decimals: 125 seconds is 2.0833
    /// minutes, 208.33 rounds up to 209, and the result is 2.09. DeltaDNAService gets the raw
    /// seconds, and ADXService only a finish call.
    /// </summary>
    public static void track_tutorial_finished(int seconds)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event("Tutorial Finished In", "Time Events", (float)Mathf.Ceil(seconds / 60f * 100f) / 100f);
        }
        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_tutorial_finished(seconds);
        }

        if (ADXService.is_enabled)
        {
            ADXService.Instance.track_tutorial_finish();
        }
    }

    /// <summary>
    /// Skipped for testers, like track_payment. gold_spent goes to GAService as a float but is
    /// truncated to int for DeltaDNAService and KontagentService, so 9.9 is sent as 9.
    /// </summary>
    public static void track_use_gold(string action, string action_target, float gold_spent)
    {
        if (!track_transactions) return;

        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event(action_target, "Use gold:" + action, gold_spent);
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_use_gold(action, action_target, (int)gold_spent);
        }

        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.track_event(action_target, "Use gold", action, null, (int)gold_spent);
        }
    }

    /// <summary>
    /// Any gold_spent above zero labels the attack as paid; the default 0 or a negative amount
    /// counts as free.
    /// </summary>
    public static void track_training_attack(int gold_spent = 0)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event(gold_spent > 0 ? "Paid Attack" : "Free Attack", "Training Attacks");
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_training_attack(gold_spent);
        }

        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.track_event(gold_spent > 0 ? "Paid Attack" : "Free Attack", "Training attack", null, null, 1);
        }
    }

    /// <summary>
    /// The GAService event name packs the HQ level, unit name and unit level, so HQ 4 with an
    /// Archer at level 2 gives "hall4:Archer:l2". Both this and the Kontagent call read
    /// Config.app_user, which must be set.
    /// </summary>
    public static void track_produced_unit(Baseclass unit)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event("hall" + Config.app_user.hq_level + ":" + unit.item_name + ":l" + UpgradesManager.get_unit_level(unit, 0), "Produce");
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_unit_produced(unit);
        }

        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.track_event(unit.item_name, "Unit produce", "hall" + Config.app_user.hq_level, null, 1);
        }
    }

    /// <summary>
    /// For GAService the mission id and HQ level share one name, such as "misson_12:hall3";
    /// KontagentService gets them as separate arguments.
    /// </summary>
    public static void track_pve_end(int level_id)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event("misson_" + level_id + ":hall" + Config.app_user.hq_level, "Pve");
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_pve_attack(level_id);
        }

        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.track_event("misson_" + level_id, "Pve finish", "hall" + Config.app_user.hq_level, null, 1);
        }
    }

    public static void track_create_hero(Baseclass hero)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event(hero.item_name, "Hero:Create");
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_hero_create(hero);
        }

        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.track_event(hero.item_name, "Create hero", null, null, 1);
        }
    }

    public static void track_inventory_action(string action)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event(action, "Inventory");
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_inventory_action(action);
        }

        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.track_event(action, "Inventory", null, null, 1);
        }
    }

    /// <summary>
    /// The hero's Level is embedded in the event name as "Level N" for GAService and
    /// KontagentService, while DeltaDNAService gets the HeroItem itself.
    /// </summary>
    public static void track_hero_level_up(HeroItem hero)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event("Level " + hero.Level, "Hero:Level up");
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_hero_level_up(hero);
        }

        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.track_event("Level " + hero.Level, "Hero Level up", null, null, 1);
        }
    }

    /// <summary>
    /// is_forced picks the label: "(gold)" when true and "(item)" otherwise, added without a space
    /// to the GAService category, and "gold" or "item" as a separate argument for Kontagent.
    /// </summary>
    public static void track_hero_power_up(HeroItem hero, bool is_forced)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.custom_event("Level " + hero.PowerUp, "Hero:Use powerup" + (is_forced ? "(gold)" : "(item)"));
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_hero_power_up(hero, is_forced);
        }

        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.track_event("Level " + hero.PowerUp, "Hero Use powerup", is_forced ? "gold" : "item", null, 1);
        }
    }

    /// <summary>
    /// Only KontagentService records loading time; the value is passed on as given.
    /// </summary>
    public static void track_loading_time(float time)
    {
        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.track_loading_time(time);
        }
    }

    /// <summary>
    /// Also gated by track_transactions; only ADXService is told about the payment window.
    /// </summary>
    public static void on_open_payment_window()
    {
        if (!track_transactions) return;

        if (ADXService.is_enabled)
        {
            ADXService.Instance.on_show_payment_widnow();
        }
    }

    public static void track_tutorial_start()
    {
        if (ADXService.is_enabled)
        {
            ADXService.Instance.track_tutorial_start();
        }

        if (DeltaDNAService.is_enabled)
        {
            DeltaDNAService.Instance.track_tutorial_started();
        }
    }

    /// <summary>
    /// Calls KontagentService.Init right before tracking, so this event does not depend on
    /// init_statistics having run first.
    /// </summary>
    public static void track_app_start(bool install)
    {
        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.Init();
            KontagentService.Instance.track_app_start(install);
        }
    }

    /// <summary>
    /// Calls Init first, as track_app_start does, so errors can be reported before init_statistics
    /// runs.
    /// </summary>
    public static void track_error(string error_type, string stack_trace)
    {
        if (KontagentService.is_enabled)
        {
            KontagentService.Instance.Init();
            KontagentService.Instance.track_error(error_type, stack_trace);
        }
    }

    /// <summary>
    /// Only GAService receives this event.
    /// </summary>
    public static void track_tutorial_completion_by_device(string event_name)
    {
        if (GAService.is_enabled)
        {
            GAService.Instance.track_tutorial_completion_by_device(event_name);
        }
    }

    /// <summary>
    /// True when test transactions are tracked or the app user is not a tester. It is read on every
    /// call, so a change to either flag applies at once. Because || short-circuits, Config.app_user
    /// is only read when track_test_transactions is false.
    /// </summary>
    public static bool track_transactions
    {
        get { return SharedConfig.track_test_transactions || !Config.app_user.is_tester; }
    }
}
