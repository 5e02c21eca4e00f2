/*
 * Tracks one quest or achievement: up to five progress counters, a start flag and a completion
 * stage, with goals read lazily from the quest's class description. Game state reaches the
 * counters through add_event, either from dispatched events or from refresh, which re-derives
 * counts from heroes, buildings, PvE, units, inventory and integrations. start, complete, skip and
 * get_reward only queue server commands. The matching process_local_* handlers check the same
 * preconditions and either skip the request or return a to_json_data snapshot with the new stage,
 * which from_json_data loads back.
 */
using System.Collections;
using System.Collections.Generic;
using ru.nsk.telralix;
using UnityEngine;


public class QuestBase
{
    public const string EVENT_TYPE_ADD = "add";
    public const string EVENT_TYPE_SET = "set";
    public enum Type { achievement = (int)QuestManager.QuestType.Achievement, branch_quest = (int)QuestManager.QuestType.Quest }

    /// <summary>
    /// Progress per goal, addressed 1-based by get_counter and set_counter, so goal i uses slot i -
    /// 1 and only five slots exist.
    /// </summary>
    protected PLong[] _counters = new PLong[5];
    /// <summary>
    /// Stage: 0 is open, 1 is completed with the reward pending, and above 1 is finished;
    /// complited, can_get_reward and finished all read this value.
    /// </summary>
    protected int _complited = 0;
    protected bool _started = false;
    private QuestGoal[] _goals = null;

    public QuestGoal[] goals
    {
        get
        {
            // Loaded once from the class's "_goals" parameter and then cached.
            if (_goals == null)
                _goals = base_class.get_param<QuestGoal[]>("_goals");
            return _goals;
        }
    }

    /// <summary>
    /// Returns null here, so members that read goals, names or ids rely on an override supplying
    /// the class.
    /// </summary>
    public virtual QuestBaseclass base_class
    {
        get { return null; }
    }

    /// <summary>
    /// True when any goal has this event type and either no target or the same target; goal level
    /// is not checked here.
    /// </summary>
    public virtual bool is_listen_event(string ev, string target)
    {
        foreach (var g in goals)
        {
            if (g.type == ev)
            {
                if (string.IsNullOrEmpty(g.target) || g.target == target)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public long get_counter(int index)
    {
        // A completed quest reports each counter as its goal count, so progress shows as full.
        if (complited)
            return get_goal_counter(index);

        return (long)_counters[index - 1];
    }

    public int get_goal_counter(int index)
    {
        // Converts the 1-based index; past the last goal it returns 0, so index 4 with three goals
        // gives 0.
        index--;
        if (index >= goals.Length)
            return 0;

        return (int)goals[index].count;
    }

    public void set_counter(long index, long value)
    {
        // index must be 1 to 5, matching the size of _counters.
        _counters[index-1] = value;
    }

    public bool started
    {
        get{ return _started; }
    }

    public bool complited
    {
        get { return _complited > 0; }
    }

    public bool finished
    {
        get { return _complited > 1; }
    }

    public virtual bool can_finish_at_start
    {
        get
        {
            // Quests of PvpBranch64QuestBase's class skip the goal checks and only need hq_level 3
            // or higher.
            if (base_class.class_id == PvpBranch64QuestBase._base_class.class_id)
            {
                return Config.app_user.hq_level >= 3;
            }

            return check_quest_requirements();
        }
    }

    public bool can_get_reward
    {
        get { return _complited == 1; }
    }

    public bool can_complete
    {
        get
        {
            // Reads goals straight from base_class, and every counter must reach its goal count;
            // counters 3 and 5 against counts 3 and 6 fail on the second.
            if (!started || complited)
                return false;
            var goals = base_class.get_param<QuestGoal[]>("_goals");
            for (int i = 0; i < goals.Length; i++)
            {
                if (get_counter(i + 1) < goals[i].count)
                    return false;
            }
            return true;
        }
    }

    public bool can_start
    {
        get
        {
            // Requires both flags to be clear and every quest tag in "_require" to be finished
            // according to QuestManager; a null list means no prerequisites.
            var can_start = !started && !complited;

            if (can_start)
            {
                var par = base_class.get_param<string[]>("_require");
                if (par != null)
                {
                    foreach(var tag in par)
                    {
                        var qb = QuestBaseclass.class_baseclass_from_name(tag);
                        if (!QuestManager.is_quest_finished(qb.class_id))
                            can_start = false;
                    }
                }
            }

            return can_start;
        }
    }

    public Hashtable process_local_quest_accept(Hashtable json, RequestData request_data)
    {
        // A forced accept bypasses the started and can_start checks.
        bool force = (bool)request_data.data["force"];

        if(force)
            Debug.Log("Force starting quest " + base_class.name);

        if (!force)
        {
            if (started || !can_start)
            {
            	request_data.skip();
                return null;
            }
        }

        // The optional "_on_start_event" parameter is dispatched to quest listeners before the
        // snapshot is returned.
        string event_name = base_class.get_param<string>("_on_start_event");
        if (!string.IsNullOrEmpty(event_name))
        {
            QuestManager.events.dispatchEvent(new QuestEvent(event_name, base_class));
        }

        return to_json_data();
    }

    public virtual Hashtable process_local_inc_quest(Hashtable json, RequestData request_data)
    {
        // Increments are not handled locally in this class; the request is skipped.
        request_data.skip();

        return null;
    }

    public Hashtable process_local_quest_complete(Hashtable json, RequestData request_data)
    {
        if (!can_complete)
        {
        	request_data.skip();
            return null;
        }

        // The snapshot is marked stage 1, while this object's own stage is left unchanged here.
        Hashtable data = to_json_data();
        data["complited"] = 1;

        return data;
    }

    public Hashtable process_local_quest_skip(Hashtable json, RequestData request_data)
    {
        // Skipping applies no checks and goes straight to stage 2.
        Hashtable data = to_json_data();
        data["complited"] = 2;

        return data;
    }

    public Hashtable process_local_quest_reward(Hashtable json, RequestData request_data)
    {
        if (!can_get_reward)
        {
        	request_data.skip();
            return null;
        }

        // Statistics, reward processing and the wall-post hook all run before the stage-2 snapshot
        // is built.
        StatisticsManager.track_quest_completed(this);

        Hashtable rr = Config.reward_manager.process_reward("complete", base_class.rewards, json);
        if (rr.ContainsKey("gold"))
        {
            // Gold granted by the reward is tracked as spice income, filed under Achievements or
            // Quests according to IsAchievement.
            float spice_count = float.Parse(rr["gold"].ToString());
            StatisticsManager.track_spice_income(base_class.get_param<string>("_item_name"), IsAchievement ? "Achievements" : "Quests", spice_count);
        }

        on_reward_get();

        Hashtable data = to_json_data();
        data["complited"] = 2;

        return data;
    }

    public virtual void add_event(string type, string target, int count = 1, int level = 0, string inc_type = EVENT_TYPE_ADD)
    {
        // Any event marks the quest started, and a quest that can already complete queues complete
        // without counting this event.
        _started = true;
        if (can_complete)
        {
            complete();
            return;
        }
        // Если это буст квеста то выходим
        if (count == 0)
        {
            return;
        }
        // index follows the goal position so each goal updates its own counter. A goal counts only
        // if type and target match, its level is at most the event level and its counter is still
        // short.
        var index = 1;
        foreach (var g in goals)
        {
            if (g.type == type)
            {
                if (string.IsNullOrEmpty(g.target) || g.target == target)
                {
                    if ( g.level <= level && get_counter(index) < g.count)
                    {
                        // SET replaces the counter and ADD sums without clamping: a counter of 7
                        // plus a count of 5 against a goal of 10 gives 12, which completes the
                        // quest.
                        set_counter(index, inc_type == EVENT_TYPE_SET ? count : get_counter(index) + count);

                        if (can_complete)
                        {
                            complete();
                            return;
                        }
                    }
                }
            }
            ++index;
        }
    }

    public string group
    {
        get { return base_class.get_param<string>("_group"); }
    }

	protected virtual void on_reward_get()
	{
		// Wall posts are never offered on mobile.
		if(Config.is_mobile == true)
			return;

		// Counts finished quests in the same group plus this one, so two finished quests and this
		// quest give tag 3 for the achievement post.
		var current_tag = 0;
		var achievements = QuestManager.quests_in_group(group);
		foreach(var a in achievements)
		{
			if(a._complited == 2 || a.base_class.class_id == base_class.class_id)
				++current_tag;
		}

		if(IsAchievement && WallPostManager.AddPost(PostsList.POST_ACHIEVMENT.name, current_tag.ToString()) == true)
		{
			var data = new Hashtable();
			data.Add("post", PostsList.POST_ACHIEVMENT);
			data.Add("tag", current_tag);
			data.Add("params", new object[]{LanguageManager.get_key(base_class.name)});
			WallPostDialog.init_wall_post(data);
		}
	}

	public bool IsAchievement
	{
		// QuestType 0 marks an achievement and 1 a quest.
		get { return base_class.QuestType == 0; }
	}

	public bool IsQuest
	{
		get { return base_class.QuestType == 1; }
	}
	
	public virtual bool check_quest_requirements()
    {
        // All goals must pass, and once one fails the later checks are not evaluated. Goal types
        // not listed here do not affect the result, and "upgrade" shares the building check.
        bool cor = true;
        foreach (QuestGoal goal in goals)
        {
            switch (goal.type)
            {
                case "hero":
                    cor = cor && check_hero_requirements(goal);
                    break;
                case "inventory":
                    cor = cor && check_inventory_requirements(goal);
                    break;
                case "upgrade":
                    cor = cor && check_build_requirements(goal);
                    break;
                case "build":
                    cor = cor && check_build_requirements(goal);
                    break;
                case "pve":
                    cor = cor && check_pve_requirements(goal);
                    break;
                case "research":
                    cor = cor && check_research_unit_requirements(goal);
                    break;
            }
        }
        return cor;
    }

    private bool check_hero_requirements(QuestGoal goal)
    {
        foreach (HeroItem hi in HeroesManager.user_heroes())
        {
            if (hi.BaseClass.tag == goal.target)
            {
                return true;
            }
        }
        return false;
    }

    private bool check_build_requirements(QuestGoal goal)
    {
        // Buildings come from the tag cache, and at least goal.count of them must be at goal.level
        // or above; a missing cache entry fails.
        List<ObjectBase> buildings = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, goal.target);
        if (buildings != null)
        {
            int count = 0;
            buildings.ForEach(delegate(ObjectBase obj)
                {
                    if (obj.base_class.level >= goal.level)
                    {
                        count++;
                    }
                }
            );

            if (count >= goal.count) {
            	return true;
            }
        }
        return false;
    }

    private bool check_pve_requirements(QuestGoal goal)
    {
        // goal.target holds the PvE id as a number, and the check fails until PveManager has
        // loaded.
        if (PveManager.loaded && PveManager.pve_by_id(int.Parse(goal.target)).completed)
        {
            return true;
        }
        return false;
    }

    private bool check_research_unit_requirements(QuestGoal goal)
    {
        // An empty target accepts any unit of the user's race.
        foreach (var unit in Shoppables.get_units_by_race(Config.app_user.race))
        {
            if (string.IsNullOrEmpty(goal.target) || unit.tag == goal.target)
            {
                var level = UpgradesManager.get_unit_level(unit);
                if (goal.level <= level)
                    return true;
            }
        }
        return false;
    }

    private bool check_inventory_requirements(QuestGoal goal)
    {
        foreach (UserItem item in ItemsManager.all_units())
        {
            if (item.baseclass.tag == goal.target && goal.count <= item.count)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Turns current game state into add_event calls for each goal type; goal types without an
    /// updater here are left alone.
    /// </summary>
    public void update_quest_requirements()
    {
        int ind = 0;
        foreach (QuestGoal goal in goals)
        {
            ind++;
            switch (goal.type)
            {
                case "upgrade":
                case "build":
                    update_build_requirements(goal);
                    break;
                case "hero":
                    update_hero_requirements(goal);
                    break;
                case "pve":
                    update_pve_requirements(goal);
                    break;
                case "pve_stars":
                    update_pve_stars_requirements(goal);
                    break;
                case "research":
                    update_research_unit_requirements(goal);
                    break;
                case "upgrade_hero":
                    update_upgrade_hero_requirements(goal);
                    break;
                case "inventory":
                    update_inventory_requirements(goal);
                    break;
                case "integration":
                    update_integration_requirements(goal);
                    break;
            }
        }
    }


    public virtual void refresh(bool force = false)
    {
        // Non-achievement quests are not refreshed while the tutorial runs; otherwise only
        // started, unfinished quests update, unless forced.
        if (!IsAchievement && TutorialManager.tutorial_active)
            return;

        if ((started && !complited) || force)
        {
            update_quest_requirements();
        }
    }

    private void update_hero_requirements(QuestGoal goal)
    {
        foreach (HeroItem hi in HeroesManager.user_heroes())
        {
            if (hi.BaseClass.tag == goal.target)
            {
                // Adds one per matching hero, so two matching heroes add two in a single refresh.
                add_event(goal.type, goal.target, 1, goal.level);
            }
        }
    }

    private void update_build_requirements(QuestGoal goal)
    {
        List<ObjectBase> buildings = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, goal.target);
        if (buildings != null)
        {
            int count = 0;

            buildings.ForEach(delegate(ObjectBase obj)
            {
                if (obj.base_class.level >= goal.level)
                {
                    count++;
                }
            }
            );

            // Uses SET with the number of qualifying buildings, so a refresh reflects the current
            // count instead of adding to it.
            add_event(goal.type, goal.target, count, goal.level, EVENT_TYPE_SET);
        }
    }

    private void update_upgrade_requirements(QuestGoal goal)
    {
        List<ObjectBase> buildings = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, goal.target);
        if (buildings == null)
        {
            return;
        }
        foreach (ObjectBase building in buildings)
        {
            if (building.base_class.level >= goal.level)
            {
                add_event(goal.type, goal.target, 1, building.base_class.level);
                return;
            }
        }
    }

    private void update_pve_requirements(QuestGoal goal)
    {
        // Adds one each time the stage is found completed and the counter is still below its goal.
        if (PveManager.loaded && PveManager.pve_by_id(int.Parse(goal.target)).completed)
        {
            add_event(goal.type, goal.target);
        }
    }

    private void update_pve_stars_requirements(QuestGoal goal)
    {
        if (PveManager.loaded)
        {
            // Overwrites the counter with the current star total.
            add_event(goal.type, goal.target, PveManager.current_stars, goal.level,EVENT_TYPE_SET);
        }
    }

    private void update_research_unit_requirements(QuestGoal goal)
    {
        // Takes the highest level among matching units, so levels 2 and 4 set the counter to 4; a
        // result of 0 sends no event.
        var level = 0;
        foreach (var unit in Shoppables.get_units_by_race(Config.app_user.race))
        {
            if (string.IsNullOrEmpty(goal.target) || unit.tag == goal.target)
            {
                var unit_level = UpgradesManager.get_unit_level(unit);
                level = Mathf.Max(unit_level, level);
            }
        }

        if (level != 0)
            add_event(goal.type, goal.target, level, goal.level, EVENT_TYPE_SET);
    }

    private void update_upgrade_hero_requirements(QuestGoal goal)
    {
        foreach (var hi in HeroesManager.user_heroes())
        {
            // Each hero at or above goal.level adds one, whatever goal.target is.
            if (hi.Level >= goal.level)
            {
                add_event(goal.type, goal.target, 1, goal.level);
            }
        }
    }

    private void update_inventory_requirements(QuestGoal goal)
    {
        foreach (var item in ItemsManager.all_units())
        {
            if (item.baseclass.tag == goal.target)
            {
                // Sets the counter to the matching item's count.
                add_event(goal.type, goal.target, item.count, goal.level, EVENT_TYPE_SET);
            }
        }
    }

    private void update_integration_requirements(QuestGoal goal)
    {
        if (Singleton<IntegrationManager>.Instance.is_full_integrated(goal.target))
        {
            add_event(goal.type, goal.target, 1, goal.level);
        }
    }
    public virtual void from_json_data(Hashtable data)
    {
        // Expects the keys c1 to c5 and complited, and a missing key raises an exception; loading
        // any snapshot marks the quest started.
        _counters[0] = int.Parse(data["c1"].ToString());
        _counters[1] = int.Parse(data["c2"].ToString());
        _counters[2] = int.Parse(data["c3"].ToString());
        _counters[3] = int.Parse(data["c4"].ToString());
        _counters[4] = int.Parse(data["c5"].ToString());

        _complited = int.Parse(data["complited"].ToString());
        _started = true;

        // Unfinished quests with "_type" 1 are added to the quest panel.
        if (started && !finished && (int)base_class.get_param<int>("_type") == 1)
            Config.gui_manager.quest_panel.add_quest(this, true);
    }

    public virtual Hashtable to_json_data()
    {
        Hashtable data = new Hashtable();
        data["id"] = base_class.class_id;
        data["c1"] = (int)_counters[0];
        data["c2"] = (int)_counters[1];
        data["c3"] = (int)_counters[2];
        data["c4"] = (int)_counters[3];
        data["c5"] = (int)_counters[4];
        data["complited"] = _complited;

        return data;
    }

    public virtual void start(bool force = false)
    {
        // Only a forced start sets the flag here; otherwise started is set later by from_json_data
        // or add_event.
        if (force)
            _started = true;

        Config.request_queue.add_queued_command("quest_accept", new Hashtable {
                { "quest_id", base_class.class_id },
                { "force", force }
        });
    }

    public virtual void complete()
    {
        Config.request_queue.add_queued_command("quest_complete", new Hashtable {
                { "quest_id", base_class.class_id }
        });
    }

    public virtual void skip()
    {
        // Unlike complete, skip sets stage 2 locally before queuing the command.
        _complited = 2;

        Config.request_queue.add_queued_command("quest_skip", new Hashtable {
                { "quest_id", base_class.class_id }
        });
    }

    public virtual void get_reward()
    {
        Config.request_queue.add_queued_command("quest_reward", new Hashtable {
                { "quest_id", base_class.class_id }
        });
    }

}
    
/// <summary>
/// A goal holds an event type, an optional target, a required count and a minimum level; an empty
/// target matches any target in is_listen_event and add_event.
/// </summary>
public class QuestGoal
{
    public string type;
    public string target;

    public QuestGoal(string i_type, string i_target, int i_count, int i_level = 0)
    {
        type = i_type;
        target = i_target;
        count = i_count;
        level = i_level;
    }

    public PInt count;
    public PInt level;
}
