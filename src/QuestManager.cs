/*
 * Holds one runtime instance of every quest class listed in QuestsList, split into achievements
 * and regular quests, indexed by class id and grouped by the group names QuestsList defines. reset
 * rebuilds all of these tables and runs from the static constructor, so the other methods find
 * them filled. Gameplay code reports player actions through add_event or add_object_event, which
 * start and advance matching incomplete quests. Saved state arrives through load_quest_quests, and
 * the process_local_* methods send request handling to the quest named by the request's quest_id.
 * start_help finds a quest's first unmet goal and opens the dialog or camera view where the player
 * can work on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class QuestManager 
{
    /// <summary>
    /// check_group_type compares base_class.QuestType with these values cast to int, so Achievement
    /// is 0 and Quest is 1.
    /// </summary>
    public enum QuestType
    {
        Achievement,
        Quest
    };

    /// <summary>
    /// An instance whose IsAchievement is true goes here, otherwise into _quests, so each instance
    /// sits in exactly one of the two lists.
    /// </summary>
    static List<QuestBase> _achievements = new List<QuestBase>();
    static List<QuestBase> _quests = new List<QuestBase>();

    /// <summary>
    /// Maps class_id to its QuestBase instance. The lists, the groups and the lookups all share
    /// these same objects.
    /// </summary>
    static Hashtable _quests_by_id = new Hashtable();

    /// <summary>
    /// Maps a group name to a List&lt;QuestBase&gt; in the order QuestsList gives. check_group_type
    /// treats the first entry as standing for the whole group.
    /// </summary>
    static Hashtable _quests_grouped = new Hashtable();
    public static EventDispatcher events = new EventDispatcher();

    static QuestManager()
    {
        reset();
    }

    public static void reset()
    {
        // Clearing first means a second call throws away every instance, and the progress held in
        // it, and builds fresh ones.
        _achievements.Clear();
        _quests.Clear();
        _quests_by_id.Clear();
        _quests_grouped.Clear();

        if(Config.gui_manager.quest_panel)
            Config.gui_manager.quest_panel.reset();
        foreach (QuestBaseclass bc in QuestsList.quests_list)
        {
            // Each class yields a new instance. If two classes share a class_id, both stay in the
            // lists, but the id maps to the later one.
            QuestBase q = bc.get_new_class_instance() as QuestBase;

            if (q.IsAchievement)
            {
                _achievements.Add(q);
            }
            else
            {
                _quests.Add(q);
            }
            _quests_by_id[bc.class_id] = q;
        }

        // Groups are built in a second pass because they look up the instances made in the first.
        // Hashtable.Add throws if a group name is already present.
        foreach (string group in QuestsList.quests_by_group.Keys)
        {
            List<QuestBase> quests = new List<QuestBase>();

            QuestBaseclass[] quest_classes = QuestsList.quests_by_group[group] as QuestBaseclass[];

            foreach (QuestBaseclass bc in quest_classes)
            {
                quests.Add(_quests_by_id[bc.class_id] as QuestBase);
            }
            _quests_grouped.Add(group, quests);
        }
    }

    static public IEnumerable all_quests()
    {
        // Yields all achievements first, then all regular quests, each in creation order.
        foreach (QuestBase quest in _achievements)
            yield return quest;
        foreach (QuestBase quest in _quests)
            yield return quest;
    }

    static public QuestBase QuestById(int id)
    {
        // An unknown id gives null, since Hashtable indexing returns null for a missing key.
        return _quests_by_id[id] as QuestBase;
    }

    static public bool is_quest_complited(int id)
    {
        // This check and the two below return false both for an unknown id and for a known quest
        // whose flag is not set.
        if (_quests_by_id[id] != null)
            if ((_quests_by_id[id] as QuestBase).complited)
                return true;

        return false;
    }
    static public bool is_quest_finished(int id)
    {
        if (_quests_by_id[id] != null)
            if ((_quests_by_id[id] as QuestBase).finished)
                return true;
        
        return false;
    }

    static public bool is_quest_started(int id)
    {
        if (_quests_by_id[id] != null)
            if ((_quests_by_id[id] as QuestBase).started)
                return true;
        
        return false;
    }

    /// <summary>
    /// Yields names of achievement groups. A group matches when "some member can give a reward"
    /// equals completed, unless a hidden member was seen. The loop stops at the first rewardable
    /// member, so only members before it are checked for hidden. Example with completed true:
    /// [hidden, rewardable] is left out, but [rewardable, hidden] is yielded.
    /// </summary>
    static public IEnumerable all_get_reward_achievements(bool completed)
    {
        foreach (string group in _quests_grouped.Keys)
        {
            if (!check_group_type(group, QuestType.Achievement))
                continue;

            bool can_get_reward_in_group = false;
            bool hidden_quest = false;
            foreach (QuestBase quest in quests_in_group(group))
            {
                if (quest.base_class.hidden)
                {
                    hidden_quest = true;
                }
                if (quest.can_get_reward)
                {
                    can_get_reward_in_group = true;
                    break;
                }
            }
            if (can_get_reward_in_group == completed && !hidden_quest)
            {
                yield return group;
            }
        }
    }

    static public IEnumerable all_groups()
    {
        foreach (string group in _quests_grouped.Keys)
        {
            yield return group;
        }
    }

    static public QuestBase[] quests_in_group(string _group)
    {
        // Returns a copy, so callers cannot change the stored group list. The group name must
        // exist.
        return (_quests_grouped[_group] as List<QuestBase>).ToArray();
    }

    static public bool check_group_type(string group, QuestType type)
    {
        if (_quests_grouped != null && _quests_grouped.ContainsKey(group))
        {
            // Only the first member decides the group's type. An unknown group counts as neither
            // type.
            QuestBase data = (_quests_grouped[group] as List<QuestBase>)[0] as QuestBase;

            return data.base_class.QuestType == (int)type;
        }
        return false;
    }

    public static int count_completed_achievements()
    {
        int result = 0;
        // Counts achievements whose complited flag is set, whether hidden or not.
        foreach (QuestBase quest in _achievements)
        {
            if (quest.complited)
                result++;
        }
        return result;
    }


    /// <summary>
    /// Uses the class's tag as the event target and its level as the event level, then feeds
    /// achievements and quests in that order.
    /// </summary>
    public static void add_object_event(string type, Baseclass bc, int count = 1, string inc_type = "add")
    {
		add_event(type, bc.tag, count, bc.level, _achievements, inc_type);
        add_event(type, bc.tag, count, bc.level, _quests, inc_type);
    }

    public static void add_event(string type, string target, int count = 1, int level=0, string inc_type = "add")
    {
        add_event(type, target, count, level, _achievements, inc_type);
        add_event(type, target, count, level, _quests, inc_type);
    }


    /// <summary>
    /// Completed quests are skipped. A quest that listens for the event is started first if it can
    /// start. It then gets the event if it is started or still startable, so the condition below
    /// amounts to can_start or started.
    /// </summary>
    static void add_event(string type, string target, int count, int level, List<QuestBase> quests, string inc_type = "add")
    {
        foreach (QuestBase quest in quests)
        {
            if (quest.complited)
                continue;

            if (quest.is_listen_event(type, target))
            {
                if (quest.can_start)
                {
                    quest.start();
                }

                if (!quest.started && quest.can_start || quest.started)
                    quest.add_event(type, target, count, level, inc_type);
            }
        }
    }

    public static string[] get_quests_groups_names()
    {
        // Groups whose first member is a regular quest. The order follows Hashtable keys, which is
        // not insertion order.
        List<string> result = new List<string>();
        foreach (string group in _quests_grouped.Keys)
        {
            if(check_group_type(group, QuestType.Quest))
                result.Add(group);
        }
        return result.ToArray();
    }

    static public void load_quest_quests(ArrayList quests)
    {
        for (int i = 0; i < quests.Count; i++)
        {
            // Each entry must be a Hashtable whose "id" parses as an int; otherwise int.Parse
            // throws. Ids with no matching quest are logged and skipped.
            Hashtable json_data = (quests[i] as Hashtable);
            int _id = int.Parse(json_data["id"].ToString());
            if (_quests_by_id.ContainsKey(_id))
            {
                (_quests_by_id[_id] as QuestBase).from_json_data(json_data);
            }
            else
                Debug.LogWarning("Quest with id " + _id.ToString() + " not found!");
        }

        // Quests are auto-started only when some data arrived or this is the scene's first
        // request, and never while the tutorial is active.
        if ((quests.Count > 0 || Config.scene.is_first_request) && !TutorialManager.tutorial_active)
            try_start_quests();
    }

    /// <summary>
    /// Only regular quests are handled. A startable quest whose goals are already met at start is
    /// skipped rather than started. The others are started and refreshed, both with true.
    /// </summary>
    static public void try_start_quests()
    {
        foreach (QuestBase quest in _quests)
        {
            if (quest.can_start)
            {
                if (quest.can_finish_at_start)
                {
                    Debug.Log("COMPLITED AT START! SKIPPING" + quest.base_class.name);
                    quest.skip();
                }
                else
                {
                    quest.start(true);
                    quest.refresh(true);
                }
            }
        }
    }

    static void analize_field()
    {
        // Sends an "upgrade" event for each object on the field, using that object's base class
        // tag and level.
        foreach (KeyValuePair<int, ObjectBase> kvp in Config.field._id_to_object)
        {
            add_object_event("upgrade", kvp.Value.base_class);
        }
    }

    /// <summary>
    /// Returns 0 and does nothing else unless the player is a user. It counts visible achievements
    /// with a reward ready. On every call, it also reports each finished visible achievement to
    /// IntegrationManager.
    /// </summary>
    public static int finished_achievments()
    {
		int result = 0;
        if ( ! Config.is_player_user ())
			return result;

        foreach (QuestBase q in _achievements)
        {
            if (q.IsAchievement && !q.base_class.hidden) 
            {
                if (q.can_get_reward)
                    result += 1;
                if (q.finished)
                    Singleton<IntegrationManager>.Instance.add_achievement_progress(q);
            }
        }
        return result;
    }

    public static void refresh()
    {
        if (!Config.is_player_user())
            return;

        // Achievements are refreshed with their own can_start value, regular quests with the
        // default argument.
        foreach (QuestBase q in _achievements)
            q.refresh(q.can_start);
        foreach (QuestBase q in _quests)
            q.refresh();
    }

    public static int AchievementsCount
    {
        get { return _achievements.Count; }
    }

    /// <summary>
    /// Goal indexes start at 1, so the first goal is read with get_counter(1). Only the first goal
    /// whose counter is below its target gets help. The break after the switch ends the loop even
    /// for a goal type with no case. Example: counters 3/3 then 1/5 make the second goal the one
    /// helped.
    /// </summary>
    public static void start_help(QuestBase quest)
    {
        int i = 0;
        foreach (QuestGoal goal in quest.goals)
        {
            i++;
            if (quest.get_counter(i) < quest.get_goal_counter(i))
            {
                switch (goal.type)
                {
                    case "upgrade":
                        upgrade_building_help(goal);
                        break;
                    // Build goals share the upgrade path, which opens the shop when too few
                    // buildings of the tag exist.
                    case "build":
                        upgrade_building_help(goal);
                        break;
                    case "inventory":
                    case "hero":
				    case "produce":
                        produce_help(goal);
                        break;
                    case "win":
				    case "pve":
                        pve_help(goal);
                        break;
                    case "research":
                        research_help(goal);
                        break;

                    case "buy_gold":
                        Hashtable buy_gold_opts = new Hashtable();
                        buy_gold_opts.Add("focus", 0);
                        GoldsShopDialog.show_dialog(buy_gold_opts);
                        break;

                    case "buy_relic":
                        Hashtable args = new Hashtable();
                        args.Add("content", Shoppables.get_department("common", "scrolls"));
                        args.Add("focus", ObjectBase.class_baseclass_from_name(goal.target));
                        RelicsShopDialog.show_dialog(args);
                        break;
                }
                break;
            }
        }
    }

    /// <summary>
    /// Opens the shop unless at least goal.count buildings with the target tag exist. The choice
    /// then favours a building exactly one level below goal.level, the last such one seen. Failing
    /// that, it takes the highest building below that level, breaking ties in favour of one that is
    /// upgrading. Example: goal level 5 and levels [6, 2, 3] give 6, then 2, then 3 as the choice.
    /// </summary>
    static void upgrade_building_help(QuestGoal goal)
    {
        List<ObjectBase> building_object_list = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, goal.target);
        if (building_object_list == null || building_object_list.Count < (int)goal.count)
        {
            build_help(goal);
            return;
        }
        
        BuildingBase result = building_object_list[0] as BuildingBase;
        foreach (ObjectBase obj in building_object_list)
        {
            BuildingBase building = obj as BuildingBase;
            if (building.base_class.level < (int)goal.level - 1)
            {
                if (result.base_class.level >= (int)goal.level ||
                    building.base_class.level > result.base_class.level)
                {
                    result = building;
                }
                else if (building.base_class.level == result.base_class.level && building.is_upgrading)
                {
                    result = building;
                }
            }
            else if (building.base_class.level == (int)goal.level - 1)
            {
                result = building;
            }
        }

        // If the chosen building is busy, all dialogs close, the camera moves to it at height 0.5,
        // the field tool clicks its cell, and a hint text appears in place of its info window.
        if (!result.is_busy)
            result.show_info_window();
        else
        {
            Config.gui_manager.close_all_dialogs();
            Vector3 pos = result.object_transform.position;
            pos.y = 0.5f;
            Config.field_camera.animate_move_as_sequence(pos, 1.0f);

            Config.field.tool.process_click(result.x, result.y);

            Config.gui_manager.spawn_notice_text(LanguageManager.get_key("quest_factory_busy_hint_text"), Color.white);
        }       
    }

    static void build_help(QuestGoal goal)
    {
        // The baseclass's _shop_department param picks both the shop content for the user's race
        // and the dialog title key.
        Baseclass bc = Shoppables.get_baseclass_by_tag(goal.target);

        Hashtable arguments = new Hashtable();
        arguments.Add("content", Shoppables.get_department(Config.app_user.race, (string)bc.get_param<string>("_shop_department")));
        arguments.Add("focus", bc);
        arguments.Add("title", LanguageManager.get_key("shop_dialog_" + (string)bc.get_param<string>("_shop_department")));

        BuildingShopDialog.show_dialog(arguments);
    }

    /// <summary>
    /// Looks for a producer in this order: an altar for hero goals; a lab when the unit's level is
    /// below goal.level; then a barracks and finally a factory that can make the unit. If none is
    /// found, hero goals fall back to offering the altar in the shop, and other goals end with no
    /// action.
    /// </summary>
    static void produce_help(QuestGoal goal)
    {
        BuildingBase target_building = null;
		// For "hero" goals, we will try to find an Altar first.
        string producer_tag_name = string.Empty;
		if(goal.type == "hero") {
			producer_tag_name = "altar";
            List<ObjectBase> altar = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, producer_tag_name);
            if (altar != null && altar.Count > 0)
                target_building = altar[0] as BuildingBase;
		}

		if(target_building == null) {
			// Next upsell ourself on lab.
			string unit_tag_name = goal.target;
			int required_unit_level = (int) goal.level;
            Baseclass unit = Shoppables.get_baseclass_by_tag(unit_tag_name);
            int unit_level = UpgradesManager.get_unit_level(unit);
			if(unit_level < required_unit_level) {
                List<ObjectBase> labs = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "lab");
                // A null lab cache stops here with an error naming the unit and required level. An
                // empty list instead goes on to the barracks search.
                if (labs == null)
                {
                    Config.gui_manager.spawn_float_text(string.Format(LanguageManager.get_key("produce_mission_error"), unit.name, required_unit_level), Vector3.zero, Color.red, 20, true);
                    return;
                }
				if(labs != null && labs.Count > 0)
                    target_building = labs[0] as BuildingBase;
			}
		}

		if(target_building == null) {
            target_building = get_quest_unit_producer_by_tag("barraks", goal.target);
		}
		if(target_building == null) {
            target_building = get_quest_unit_producer_by_tag("factory", goal.target);
		}
		if (target_building) {
			// An upgrading building gets camera focus and a field click instead of its window, as
			// in the other help methods.
			if(!target_building.is_upgrading) {
				target_building.show_window(goal.target);
			}
			else {
				Config.gui_manager.close_all_dialogs();
				Vector3 pos = target_building.object_transform.position;
				pos.y = 0.5f;
				Config.field_camera.animate_move(pos, 1.0f);

				Config.field.tool.process_click(target_building.x, target_building.y);
			}
		}
		else if(!string.IsNullOrEmpty(producer_tag_name)) {
			Baseclass producer_base_class = Shoppables.get_baseclass_by_tag(producer_tag_name);

			Hashtable arguments = new Hashtable();
            arguments.Add("content", Shoppables.get_department(Config.app_user.race, (string)producer_base_class.get_param<string>("_shop_department")));
			arguments.Add("focus", producer_base_class);
            arguments.Add("title", LanguageManager.get_key("shop_dialog_" + (string)producer_base_class.get_param<string>("_shop_department")));

            BuildingShopDialog.show_dialog(arguments);
		}
    }

    /// <summary>
    /// Returns the first producer on the field whose produce list contains the unit. Failing that,
    /// it takes the highest-level producer and follows the produce names from its baseclass until
    /// one has none. It returns that producer if the final class can make the unit. Objects that
    /// are not UnitsFactoryBase are ignored.
    /// </summary>
    static UnitsFactoryBase get_quest_unit_producer_by_tag(string producer_tag, string unit_quest_tag)
    {
        List<ObjectBase> producer = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, producer_tag);
        if (producer != null)
        {
            ObjectBase producer_object = null;
            
			foreach (ObjectBase factory in producer)
            {
                if (!(factory is UnitsFactoryBase))
                    continue;
                
                if (!producer_object || producer_object.level < factory.level)
                    producer_object = factory;
                
                List<Baseclass> produced_units = (factory as UnitsFactoryBase).get_produce_classes();
                foreach (Baseclass bc in produced_units)
                    if (unit_quest_tag == bc.tag)
                        return factory as UnitsFactoryBase;
            }

            if (producer_object != null)
            {
                Baseclass bc = producer_object.base_class;
                while (!string.IsNullOrEmpty(bc.produce))
                    bc = ObjectBase.class_baseclass_from_name(bc.produce);

                if (bc != null)
                {
                    List<Baseclass> produced_units = UnitsFactoryBase.get_produce_classes_by_baseclass(bc);
                    foreach (Baseclass bc2 in produced_units)
                        if (unit_quest_tag == bc2.tag)
                            return producer_object as UnitsFactoryBase;
                }
            }
        }
        return null;
    }

    static void pve_help(QuestGoal goal)
    {
        // Only pve goals pass their target, parsed as an int, to on_attack; win goals pass 0.
        Config.gui_manager.bottom_right_panel.on_attack(goal.type == "pve"?int.Parse(goal.target):0);
    }

    static void research_help(QuestGoal goal)
    {
        // With no lab on the field nothing happens. Only the first lab is used.
        List<ObjectBase> labs = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "lab");
        if (labs != null && labs.Count > 0)
        {
            BuildingBase lab = labs[0] as BuildingBase;
            if (!lab.is_upgrading)
            {
                lab.show_window();
            }
            else
            {
                Config.gui_manager.close_all_dialogs();
                Vector3 pos = lab.object_transform.position;
                pos.y = 0.5f;
                Config.field_camera.animate_move(pos, 1.0f);

                Config.field.tool.process_click(lab.x, lab.y);
            }
        }
    }

    public delegate Hashtable TurboQuestDelegate(QuestBase obj);

    /// <summary>
    /// Finds the quest by the request's quest_id. An unknown id makes the request skip and returns
    /// null. A non-null result from func is appended to json["quests"], which must already be a
    /// list, and json is returned. A null result returns null.
    /// </summary>
    protected static Hashtable with_quest(Hashtable json, RequestData RequestData, TurboQuestDelegate func)
    {
        QuestBase quest = _quests_by_id[(int)RequestData.data["quest_id"]] as QuestBase;

        if (quest == null)
        {
            RequestData.skip();
            return null;
        }

        Hashtable result = func(quest);
        if (result != null)
        {
            (json["quests"] as IList).Add(result);
            return json;
        }

        return null;
    }

    public static Hashtable process_local_quest_accept(Hashtable json, RequestData RequestData)
    {
        // Each process_local_* wrapper captures json and RequestData in its delegate, so func
        // needs only the quest, and forwards to the QuestBase method of the same name.
        return with_quest(json, RequestData, delegate(QuestBase quest)
        {
            return quest.process_local_quest_accept(json, RequestData);
        });
    }

    public static Hashtable process_local_inc_quest (Hashtable json, RequestData RequestData)
    {
        return with_quest(json, RequestData, delegate(QuestBase quest)
        {
            return quest.process_local_inc_quest(json, RequestData);
        });
	}


    public static Hashtable process_local_quest_complete(Hashtable json, RequestData RequestData)
    {
        return with_quest(json, RequestData, delegate(QuestBase quest)
        {
            return quest.process_local_quest_complete(json, RequestData);
        });
    }

    public static Hashtable process_local_quest_skip(Hashtable json, RequestData RequestData)
    {
        return with_quest(json, RequestData, delegate(QuestBase quest)
        {
            return quest.process_local_quest_skip(json, RequestData);
        });
    }

    public static Hashtable process_local_quest_reward(Hashtable json, RequestData RequestData)
    {
        return with_quest(json, RequestData, delegate(QuestBase quest)
        {
            return quest.process_local_quest_reward(json, RequestData);
        });
    }
}
