/*
 * Static store of the local user's heroes (user_heros), the heroes of the player being viewed
 * (current_heros), and the HeroBase instances spawned on the field. Both lists load from JSON
 * arrays, and heroes that are in defence and not resting spawn at once through AddHeroToStage,
 * which parses an "x:y" Defence string. tick counts resting time down by real elapsed time and
 * spawns defenders whose rest has run out. The process_local_* handlers apply a request's effect
 * locally: when a check fails they skip the request and return null; otherwise they return the
 * json.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroesManager
{
    static List<HeroItem> user_heros = new List<HeroItem>();
    static List<HeroItem> current_heros = new List<HeroItem>();

    static List<HeroBase> hero_on_field = new List<HeroBase>();
    /// <summary>
    /// Reset when user heroes load, so the first tick counts only the time since loading.
    /// </summary>
    static float last_tick_time = Time.realtimeSinceStartup;

    public static bool heroes_need_heal()
    {
        // No heal is reported while a heal_hero command is still queued.
        if (user_heros.Count == 0 || Config.request_queue.get_command_count("heal_hero") > 0)
        {
            return false;
        }

        foreach (HeroItem it in user_heros)
        {
            if (it.RestingTime > 0)
            {
                return true;
            }
        }

        return false;
    }

    public static bool heroes_ready_to_attack()
    {
        if (user_heros.Count == 0)
        {
            return false;
        }

        // True as soon as one hero is neither resting nor in defence.
        int cnt = 0;
        foreach (HeroItem it in user_heros)
        {
            if (!it.is_resting && !it.is_inDefence)
            {
                cnt++;
            }
        }

        if (cnt > 0)
        {
            return true;
        }

        return false;
    }

    public static bool has_hero_in_defence()
    {
        return hero_on_field.Count > 0;
    }

    public static IEnumerable<HeroItem> user_heroes()
    {
        // Enumerates the live list, so changing user_heros during the enumeration throws.
        foreach (HeroItem hero in user_heros)
        {
            yield return hero;
        }
    }
    public static IEnumerable current_user_heroes()
    {
        foreach (HeroItem hero in current_heros)
        {
            yield return hero;
        }
    }

    public static void load_user_heroes(ArrayList obj)
    {
        // A null array leaves the current list as it is; otherwise the list is fully replaced.
        if (obj == null) return;
        user_heros.Clear();

        for (int i = 0; i < obj.Count; i++)
        {
            HeroItem a = HeroItem.from_json_data(obj[i] as Hashtable);
            if (!a.is_resting && a.is_inDefence)
            {
                AddHeroToStage(a);
            }

            user_heros.Add(a);
        }

        reset_tick_timer();
    }

    /// <summary>
    /// Matches by item_name and returns the first match, or null.
    /// </summary>
    public static HeroItem check_purshed_hero(Baseclass hero)
    {
        foreach (HeroItem item in user_heros)
        {
            if (item.BaseClass.item_name == hero.item_name)
            {
                return item;
            }
        }
        return null;
    }

    public static void load_current_heroes(ArrayList obj)
    {
        if (obj == null) return;
        current_heros.Clear();

        for (int i = 0; i < obj.Count; i++)
        {
            HeroItem a = HeroItem.from_json_data(obj[i] as Hashtable);
            if (!a.is_resting && a.is_inDefence)
            {
                AddHeroToStage(a, Config.current_player);
            }

            current_heros.Add(a);
        }
    }

    static void reset_tick_timer()
    {
        last_tick_time = Time.realtimeSinceStartup;
    }

    public static bool tick()
    {
        bool need_tick = false;

        if (user_heros.Count > 0)
        {
            // Example: a last tick at 10.0 and now 10.5 give delta 0.5, so each resting hero loses
            // 0.5 and last_tick_time becomes 10.5. The timestamp advances only while user heroes
            // exist.
            float delta = Time.realtimeSinceStartup - last_tick_time;

            foreach (HeroItem hero in user_heros)
            {
                if (hero.is_resting)
                {
                    need_tick = true;
                    hero.RestingTime -= delta;

                    if (hero.RestingTime < 0 && hero.is_inDefence)
                    {
                        AddHeroToStage(hero);
                    }
                }
            }

            last_tick_time += delta;
        }

        // True when at least one hero was resting during this tick.
        return need_tick;
    }

    public static int exp_for_level(Baseclass hero, int level)
    {
        // Indexes the "_levels" array by level; a level outside the array throws
        // IndexOutOfRangeException.
        return hero.get_param<int[]>("_levels")[level];
    }

    /// <summary>
    /// Picks the resting hero with the smallest RestingTime, or null when none rests. In-defence
    /// heroes whose rest is already below zero are skipped, since tick spawns those.
    /// </summary>
    public static HeroItem ChooseClosestHero()
    {
        HeroItem return_hero = null;
        float fastest_time = float.MaxValue;

        foreach (HeroItem hero in user_heros)
        {
            if (hero.is_resting)
            {
                if (hero.RestingTime < 0 && hero.is_inDefence) continue;

                if (fastest_time > hero.RestingTime)
                {
                    fastest_time = hero.RestingTime;
                    return_hero = hero;
                }
            }
        }

        return return_hero;
    }

    public static HeroItem user_hero_by_id(int ID)
    {
        foreach (HeroItem h in user_heros)
        {
            if (h.HeroId == ID)
            {
                return h;
            }
        }
        return null;
    }

    public static HeroItem current_hero_by_id(int id)
    {
        foreach (HeroItem h in current_heros)
        {
            if (h.HeroId == id)
            {
                return h;
            }
        }
        return null;
    }

    public static HeroItem player_hero_by_id(int hero_id, int player = 0)
    {
        // Player 0 searches the user's heroes; any other value searches current heroes.
        return player == 0 ? user_hero_by_id(hero_id): current_hero_by_id(hero_id);
    }

    public static bool AddHeroToStage(HeroItem item, int player = 1)
    {

        // Defence must be two integers as "x:y", each scaled by 0.2f. Example: "10:25" places the
        // hero at (2.0, 5.0). An empty or malformed string throws in Split indexing or in
        // int.Parse.
        string[] l = item.Defence.Split(':');

        HeroBase a = item.BaseClass.get_new_instance() as HeroBase;
        // Every spawned hero gets player 1, and check_hero_positions filters on that value.
        a.player = 1;

        a.set_position(int.Parse(l[0]) * 0.2f, int.Parse(l[1]) * 0.2f);
        ParentManager.set_objects_parent(a.transform);

        a.level = item.Level;
        a.powerup_level = item.PowerUp;
        Config.field.add_object(a, AddObjectDlag.CHECH_PLAY_ZONE);

        // Tracked here so revert and the position checks can find the instance later.
        hero_on_field.Add(a);

        return true;
    }

    public static string heroes_defence()
    {
        // Example: hero 3 at "10:20" and hero 7 with empty Defence give "3:10:20,7:".
        string str = string.Empty;
        foreach (HeroItem h in user_heroes())
        {
            if (!string.IsNullOrEmpty(str))
            {
                str += ",";
            }
            str += h.HeroId + ":" + h.Defence;
        }

        return str;
    }

    public static bool is_any_hero_in_defence()
    {
        // Any non-empty Defence counts, whether or not the hero is resting.
        foreach (HeroItem h in user_heroes())
        {
            if (!string.IsNullOrEmpty(h.Defence))
            {
                return true;
            }
        }

        return false;
    }

    public static void add_new_hero(Hashtable obj)
    {
        // Adds the hero without spawning it, posts to the wall and, after the tutorial, records a
        // timed statistic.
        HeroItem a = HeroItem.from_json_data(obj as Hashtable);

        user_heros.Add(a);

        Hashtable param = new Hashtable();
        param.Add("post", PostsList.POST_NEW_HERO);
        param.Add("tag", a.BaseClass.item_name);
        param.Add("params", new object[] {a.HeroName});
        WallPostDialog.init_wall_post( param );

        if (TutorialManager.is_after_tutorial_time)
        {
            StatisticsManager.track_time_event("Produced " + a.BaseClass.item_name, TutorialManager.after_tutorial_minute);
        }
    }

    public static void clear()
    {
        // Drops only the tracked field instances; reset also empties both hero lists.
        hero_on_field.Clear();
    }

    public static void reset()
    {
        hero_on_field.Clear();
        user_heros.Clear();
        current_heros.Clear();
    }

    /// <summary>
    /// For each active defender, finds its field instance (the last match wins). If another object
    /// occupies its cell and that object's bounds contain the hero, the hero walks to the nearest
    /// empty point and Defence records the new spot.
    /// </summary>
    public static void check_hero_positions()
    {
        bool need_refresh = false;

        foreach (HeroItem def in user_heros)
        {
            if (def.is_inDefence && !def.is_resting)
            {
                HeroBase hero = null;

                foreach (HeroBase h in hero_on_field)
                {
                    if (h.player == 1 && h.base_class.class_id == def.HeroId)
                    {
                        hero = h;
                    }
                }

                if (hero == null) continue;

                ObjectBase obj = Config.field.get_object_at(hero.x, hero.y);
                if (obj != null)
                {
                    if (obj.bounds.Contains(hero.object_transform.position))
                    {
                        Vector3 new_pos = Config.field.get_nearest_empty_point(hero.object_transform.position);

                        hero.go_to_without_pathfinding(new_pos);
                        // AI is switched off only when the viewed user is the app user and the
                        // tutorial is inactive.
                        if (Config.app_user.user_id == Config.current_user.user_id && !TutorialManager.tutorial_active) hero.ai_off();

                        // Rounds up. Example: new_pos (12.3, 0, 7.1) gives x = 13 and y = 8,
                        // stored as Defence "13:8".
                        int x = Mathf.CeilToInt(new_pos.x);
                        int y = Mathf.CeilToInt(new_pos.z);

                        hero.x = x / Config.CELL_SIZE;
                        hero.y = y / Config.CELL_SIZE;

                        def.Defence = x.ToString() + ":" + y.ToString();
                        need_refresh = true;
                    }
                }
            }
        }
    }

    public static Hashtable process_local_heal_hero(Hashtable json, RequestData request)
    {
        int gold = (int)request.data["gold"];
        // Checked before charging. A shortage shows the no-gold dialog, skips the request and
        // returns null.
        if ((int)Config.app_user.gold < gold)
        {
            GenericBaseDialog<NoGoldDialog>.show_dialog();
            request.skip();
            return null;
        
        }
        // Gold is taken in the json, then the rest is zeroed and a defender is spawned again.
        RtsHash.add_user_gold(json, -gold);

        HeroItem i = user_hero_by_id((int)request.data["hero_id"]);
        i.RestingTime = 0;
        if (i.is_inDefence)
        {
            AddHeroToStage(i);
        }

        return json;
    }

    public static Hashtable process_local_deploy_hero(Hashtable json, RequestData request)
    {
        // The request is skipped on every path here, while the local change still applies.
        request.skip();
        HeroItem i = user_hero_by_id((int)request.data["hero_id"]);
        if (i == null)
        {
            Debug.LogError("No such hero");
            return null;
        }

        int x = (int)request.data["x"];
        int y = (int)request.data["y"];
        // Stored as "x:y" before spawning, because AddHeroToStage parses this string.
        i.Defence = x + ":" + y;
        AddHeroToStage(i);

        return json;
    }

    public static void process_revert_defence()
    {
        foreach (HeroItem h in user_heros)
        {
            h.Defence = string.Empty;
        }

        // Each instance leaves the field. The Unity null check guards the deactivate and Destroy
        // calls against objects already destroyed.
        foreach (HeroBase h in hero_on_field)
        {
            Config.field.remove_object(h);
            if (h)
            {
                h.deactivate();
                Object.Destroy(h.gameObject);
            }
        }
        clear();
        Config.gui_manager.deploy_units_panel.clear_inventory();
    }

    public static Hashtable process_local_revert_hero(Hashtable json, RequestData request)
    {
        request.skip();
        Debug.Log("revert hero");
        int id = (int)request.data["hero_id"];

        HeroBase hb = null;
        // Removes every field instance with this id; the i-- keeps the element that shifts into
        // slot i from being skipped.
        for (int i = 0; i < hero_on_field.Count; i++)
        {
            if (hero_on_field[i].base_class.class_id == id)
            {
                hb = hero_on_field[i];
                hero_on_field.Remove( hero_on_field[i] );
                i--;
            }
        }

        HeroItem h = user_hero_by_id(id);
        h.Defence = string.Empty;
        if (hb != null)
        {
            Config.field.remove_object(hb);
            if (hb)
            {
                hb.deactivate();
                Object.Destroy(hb.gameObject);
            }
        }
        Config.gui_manager.deploy_units_panel.clear_inventory();

        return json;
    }

    public static Hashtable process_local_upgrade_hero(Hashtable json, RequestData request)
    {
        HeroItem i = user_hero_by_id((int)request.data["hero_id"]);
        Baseclass hero = i.BaseClass;
        if (!i.CanUpgrade)
        {
            request.skip();
            return null;
        }

        UpgradeBaseclass upgrade_data = UpgradesList.get_by_id(hero.upgrade_id);
        Hashtable errors;

        // The reward key uses the level before upgrading: level 3 becomes "create_2". On failure
        // the errors are handled and the request is skipped.
        Hashtable new_json = Config.reward_manager.process_reward("create_" + (i.Level - 1), upgrade_data.costs, json, out errors);
        if (new_json == null)
        {
            Config.reward_manager.process_errors( errors, request );
            request.skip();
            return null;
        }
        // Exp is set to the threshold for the current level before the increment, because
        // get_exp_for_level reads the level as it stands.
        i.Exp = i.get_exp_for_level(i.Level);
        ++i.Level;

        StatisticsManager.track_hero_level_up(i);

        Hashtable param = new Hashtable();
        param.Add("post", PostsList.POST_HERO_LEVELUP);
        param.Add("tag", i.BaseClass.item_name);
        param.Add("params", new object[] {LanguageManager.get_key(i.BaseClass.name), i.Level});                    
        WallPostDialog.init_wall_post( param );		

        QuestManager.add_event("upgrade_hero", string.Empty, 1, i.Level);
        return json;
    }

    public static Hashtable process_local_powerup_hero(Hashtable json, RequestData request)
    {
        int force = (int)request.data["force"];
        HeroItem i = user_hero_by_id((int)request.data["hero_id"]);

        // Positive force buys the missing scrolls first. costs becomes the negated value of the
        // last entry in the drop table: an entry of -3 gives 3, and with 1 scroll held
        // count_to_buy is 2.
        if (force > 0)
        {
            Hashtable cost = Config.reward_manager.get_drop("create_" + (0), SharedConfig.hero_powerup_costs);

            int costs = 0;
            foreach (DictionaryEntry e in cost)
            {
                costs = -(int)(e.Value);
            }

            int scroll_in_inventory = ItemsManager.get_scroll_count_by_type(ItemsManager.ScrollType.hero_powerup);

            int count_to_buy = costs - scroll_in_inventory;

            Hashtable new_scroll_json = Config.reward_manager.process_reward("create", ObjectBase.class_baseclass_from_name("AncientHeroScroll").costs, json, count_to_buy);
            if (new_scroll_json == null)
            {
                GenericBaseDialog<NoGoldDialog>.show_dialog();
                request.skip();
                return null;
            }

            // Replaces "force" with the bought count in the request data.
            request.data.Remove("force");
            request.data["count_to_buy"] = count_to_buy;
        }

        // Then charges the power-up cost itself, whether or not scrolls were bought.
        Hashtable new_json = Config.reward_manager.process_reward("create_" + (0), SharedConfig.hero_powerup_costs, json);
        if (new_json == null)
        {
            request.skip();
            return null;
        }

        StatisticsManager.track_hero_power_up(i, force > 0);

        i.ExecutePowerUp();

        QuestManager.add_event("use_relic", string.Empty, 1, 0);

        return json;
    }

    public static Hashtable process_local_lvlup_hero(Hashtable json, RequestData request)
    {
        HeroItem i = user_hero_by_id((int)request.data["hero_id"]);
        // Sets Exp to the current level's threshold without raising the level.
        i.Exp = i.get_exp_for_level(i.Level);

        return json;
    }
}
