/*
 * Decoration objects: they have no shadow substrate, skip prefab setup and offer only an info
 * button. A decor counts as "producing", and so upgrading, while `extra_input` is non-empty. Its
 * timed removal finishes in one of two ways: early, by paying gold through
 * `process_local_finish_build`, or by `process_local_tick` once `end_time` reaches zero. Both
 * paths grant the "finish_remove" reward, show the gains, stop the worker, mark the object for
 * removal and add a "collect garbage" quest event. A direct remove request is always skipped.
 */
using System.Collections;
using UnityEngine;

public class DecorBase : BuildingBase {
    protected override Vector2 substrate_style {
        get {
            return BuildingShadowManager.NONE;
        }
    }

    /// <summary>
    /// Left empty, so the base prefab-loaded handling does not run for decor.
    /// </summary>
    public override void on_prefab_loaded()
    {
    }

    protected override void play_select_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("click", object_transform.position);
    }

    public override void play_death_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("destroy_bonus", object_transform.position);
    }

    public bool producing
    {
        get { return !string.IsNullOrEmpty(extra_input); }
    }

    public override bool is_upgrading
    {
        get
        {
            return producing;
        }
    }

    public override bool is_decor
    {
        get
        {
            return true;
        }
    }

    protected override void tick()
    {
        base.tick();
    }

    public override bool execute_tool()
    {
        _current_menu = Config.gui_manager.show_menu_for_object(this);
        _current_menu.add_info_button();
        play_select_sound();
        return true;
    }

    public void start_remove()
    {
    }

    public override Hashtable process_local_remove(Hashtable json, RequestData request)
    {
        request.skip();
        return null;
    }

    private void start_removing()
    {
    }

    public override Hashtable process_local_finish_build(Hashtable json, RequestData RequestData)
    {
        // Finishing early needs a removal in progress (`extra_input` set) with time still left.
        if (
                    string.IsNullOrEmpty(extra_input)
                    || end_time <= 0
                )
        {
            RequestData.skip();
            return null;
        }

        int gold = (int)RequestData.data["gold"];

        if ((int)Config.app_user.gold < gold)
        {
            GenericBaseDialog<NoGoldDialog>.show_dialog();
            RequestData.skip();
            return null;
        }

        (json["user"] as Hashtable)["gold"] = (int)(json["user"] as Hashtable)["gold"] - gold;

        Hashtable new_json = Config.reward_manager.process_reward("finish_remove", base_class.costs, json);

        // Each reward entry is shown as floating text and as a notice.
        foreach (DictionaryEntry entry in new_json)
        {
            Config.gui_manager.spawn_float_text_world("+" + entry.Value.ToString(), object_transform.position, Config.c_gold, 20);
            Config.gui_manager.spawn_notice_text(LanguageManager.get_key("notice_message_got_gold", entry.Value.ToString()), Color.white);
        }
        WorkerManager.StopBuilding(this);

        Hashtable data = to_json_data();
        // The "remove" flag asks for the object to be taken off the field.
        data["remove"] = true;
        QuestManager.add_event("collect", "garbage", 1, 0, "add");
        return data;
    }

    public override Hashtable process_local_tick(Hashtable json, RequestData RequestData)
    {
        // Removal completes here only once the timer has run out; every other tick request is
        // skipped.
        if ((producing) && (end_time <= 0))
        {
            Hashtable new_json = Config.reward_manager.process_reward("finish_remove", base_class.costs, json);

            foreach (DictionaryEntry entry in new_json)
            {
                Config.gui_manager.spawn_float_text_world("+" + entry.Value.ToString(), object_transform.position, Config.c_gold, 20);
                Config.gui_manager.spawn_notice_text(LanguageManager.get_key("notice_message_got_gold", entry.Value.ToString()), Color.white);
            }
            WorkerManager.StopBuilding(this);

            Hashtable data = to_json_data();
            data["remove"] = true;
            QuestManager.add_event("collect", "garbage", 1, 0, "add");
            return data;
        }
        else
        {
            RequestData.skip();
            return null;
        }
    }

    public override int object_mask(int caster_player)
    {
        // Returns an empty mask for any caster.
        return 0;
    }
}
