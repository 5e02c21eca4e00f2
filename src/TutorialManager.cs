/*
 * Runs a static tutorial state machine. start_tutorial loads a scripted battle from a bundled JSON
 * scenario and queues the fixed first steps. next_task then starts those steps one at a time as
 * each reports back, and it restores the full home interface when the queue runs out. Later steps
 * are registered by AddTutorialEventListeners and queued through start_single_task when their
 * quest or PvE event fires; end_single_task finishes each one. The rest are helpers the steps call
 * to point the arrow, highlight areas and show or hide panel groups, all over shared static state
 * cleared by reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using socialapi;

public class TutorialManager
{

    /// <summary>
    /// Backing field for tutorial_active; set true while a step runs and set false when the first
    /// queue drains or a single step ends.
    /// </summary>
    private static bool _tutorial_active = false;

    public static bool sound_played = false;

    /// <summary>
    /// Pending steps. The first tutorial dequeues each step before starting it, but a single step
    /// stays at the head (via Peek) until end_single_task dequeues it. Null before start_tutorial
    /// and again after the first tutorial completes.
    /// </summary>
    private static Queue<TutorialTask> _tasks;

    /// <summary>
    /// Step now running, or null; try_start_single_task only starts a step while this is null.
    /// </summary>
    private static TutorialTask _current_task;

    /// <summary>
    /// Real time when start_tutorial ran, used to report how long the first tutorial took.
    /// </summary>
    private static float tutorial_start_time = 0;

    /// <summary>
    /// Real time when the first tutorial finished; stays 0 until then, which is_after_tutorial_time
    /// reads as not yet finished.
    /// </summary>
    public static float tutorial_end_time = 0;

    public static bool tutorial_active
    {
        get
        {
            return _tutorial_active;
        }
        set
        {
            _tutorial_active = value;
        }
    }

    /// <summary>
    /// True only while the first battle step is the current step.
    /// </summary>
    public static bool is_first_war_task
    {
        get
        {
            return _current_task is WarTask1;
        }
    }

    /// <summary>
    /// Follows is_first_war_task, so it holds only during the first battle step.
    /// </summary>
    public static bool ForceAddSkills {

        get {

            return is_first_war_task;

        }

    }

    /// <summary>
    /// Clears the dispatcher and the ended callback too, so subscribers must register again
    /// afterwards. The start and end times are kept.
    /// </summary>
    public static void reset()
    {
        _tutorial_active = false;
        _tasks = null;
        _current_task = null;
        sound_played = false;
        TutorialManager.on_tutorial_ended = null;
        TutorialManager.tutorial_event = null;
        PVPTask.instance = null;
    }

    /// <summary>
    /// Runs the first tutorial once. A repeat call while it is active only ensures the dispatcher
    /// exists. Otherwise it reloads the scene in PvE preview mode with the scenario's data, queues
    /// the six fixed steps and starts the first.
    /// </summary>
    public static void start_tutorial()
    {
        // Created before the active check so listeners can attach even if the tutorial is already
        // running.
        if (TutorialManager.tutorial_event == null) TutorialManager.tutorial_event = new EventDispatcher();

        if (_tutorial_active) return;

        tutorial_start_time = Time.realtimeSinceStartup;
        _tutorial_active = true;
        TutorialManager.use_boost = false;

        PveManager.loaded = true;

        Config.scene.IsManualOpenLoadScreen = true;

        StatisticsManager.track_tutorial_completion_by_device("Tutorial Started");
        StatisticsManager.track_tutorial_step("Step 3 (first_attack_init)");
        StatisticsManager.track_tutorial_start();

        // Sends the social account's first name as the player name, queued with no callbacks.
        Hashtable hashtable = new Hashtable();
        hashtable.Add("name", DORDAVIOSocApi.socApiUser.first_name);
        hashtable.Add("first", true);

        Config.request_queue.add_queued_command("set_name", hashtable, null, null);

        // Only current_user and field are taken from the scenario; every other entry comes from
        // the scene's own exported data.
        TextAsset newScenario = Resources.Load("TutorialData/new_scenario") as TextAsset;
        Hashtable data = Config.scene.to_json_data();
        Hashtable bySprotData = newScenario.ToString().hashtableFromJson();
        data["current_user"] = bySprotData["current_user"];
        data["field"] = bySprotData["field"];
        Config.mode = StageMode.MODE_PVE_PREVIEW;
        Config.scene.load_json_data(data);
        Config.safe_zone_manager.hide();
        _tasks = new Queue<TutorialTask>();
        _tasks.Enqueue(new WarTask1());
        _tasks.Enqueue(new Task1());
        _tasks.Enqueue(new Task2());
        _tasks.Enqueue(new Task3());
        _tasks.Enqueue(new Task4());
        _tasks.Enqueue(new Task5());


        next_task();
    }

    /// <summary>
    /// Called by a step when it finishes; it advances the queue whatever task is passed.
    /// </summary>
    public static void task_complete(TutorialTask task)
    {
        next_task();
    }

    /// <summary>
    /// Starts the next queued step. When none are left it ends the first tutorial: it records
    /// timing and statistics, re-enables the buttons and panels the steps hid, and unlocks the
    /// field and selection.
    /// </summary>
    private static void next_task()
    {
        if (_tasks.Count > 0)
        {
            _current_task = _tasks.Dequeue();
            _current_task.start();
        }
        else // Tutorial completed
        {
            _tutorial_active = false;
            MonoSingleton<ChatManager>.Instance.connect();
            FirstSessionManager.start_tracking();
            StatisticsManager.track_tutorial_completion_by_device("Tutorial Finished");
            StatisticsManager.track_tutorial_step("Step 33 (tutorial_finished");
            // Duration in whole seconds, truncated; e.g. a start at 10.0 and a finish at 95.7
            // report 85.
            StatisticsManager.track_tutorial_finished((int)(Time.realtimeSinceStartup - tutorial_start_time));
            tutorial_end_time = Time.realtimeSinceStartup;

            Config.gui_manager.screen_panel.gameObject.SetActive(true);
            toggle_screen_panel(true);
            Config.gui_manager.screen_panel.refresh();


            Singleton<IntegrationManager>.Instance.check_last_success_integration();
            Config.scene.StartCoroutine("track_user_in_game");

            Config.gui_manager.bottom_right_panel.btn_log.gameObject.SetActive(true);
            Config.gui_manager.bottom_right_panel.btn_tournament.gameObject.SetActive(true);
            Config.gui_manager.bottom_right_panel.label_tournament.gameObject.SetActive(true);

            Config.gui_manager.attack_units_panel.end_battle_btn.gameObject.SetActive(true);
            Config.gui_manager.attack_bottom_panel.gameObject.SetActive(true);
            Config.gui_manager.resources_panel.buy_resource2.gameObject.SetActive(true);
            Config.gui_manager.resources_panel.buy_essence.gameObject.SetActive(true);
            Config.gui_manager.deploy_units_panel.gameObject.SetActive(true);
            Config.gui_manager.player_panel.btn_tops.gameObject.SetActive(true);
            Config.gui_manager.shop_panel.btn_inventory.gameObject.SetActive(true);
            Config.gui_manager.shop_panel.label_inventory.gameObject.SetActive(true);
            Config.gui_manager.shop_panel.btn_shop.enabled = true;
            Config.gui_manager.bottom_right_panel.setup_button(Config.gui_manager.bottom_right_panel.btn_attack, "on_attack");
            Config.gui_manager.shop_panel.setup_button(Config.gui_manager.shop_panel.btn_shop, "on_shop");

            Config.gui_manager.chat_panel.gameObject.SetActive(true);
            Config.gui_manager.top_panel.buy_shield.enabled = true;
            Config.gui_manager.top_panel.buy_worker.enabled = true;
            Config.gui_manager.top_panel.setup_button(Config.gui_manager.top_panel.buy_worker, "show_buy_worker");
            Config.gui_manager.refresh_mode();
            Config.field.unlock_field();
            (Config.field.tool as NMoveTool).unlock_selection();
            // Nulled so start_single_task later builds a fresh queue for event-driven steps.
            _tasks = null;
            if (Config.is_dev)
            {
                Config.gui_manager.resources_panel.skip_tutorials_bt.gameObject.SetActive(false);
            }
            // Cleared so try_start_single_task can start the next event-driven step.
            _current_task = null;
            QuestManager.refresh();
            Singleton<ActionsManager>.Instance.on_tutorial_end();
        }

    }

    /// <summary>
    /// This form and the next pass -1 as the arrow's hide time to set_target; the five-argument
    /// form takes an explicit time.
    /// </summary>
    public static void show_arrow_for(Component obj, float margin_x, float margin_y, float rot)
    {
        show_arrow_for(obj.gameObject, margin_x, margin_y, rot);
    }

    public static void show_arrow_for(GameObject obj, float margin_x, float margin_y, float rot)
    {
        Config.gui_manager.tutorial_arrow.gameObject.SetActive(true);
        Config.gui_manager.tutorial_arrow.set_target(obj.transform, margin_x, margin_y, rot, -1);
    }


    public static void show_arrow_for(GameObject obj, float margin_x, float margin_y, float rot, float hide_time)
    {
        Config.gui_manager.tutorial_arrow.gameObject.SetActive(true);
        Config.gui_manager.tutorial_arrow.set_target(obj.transform, margin_x, margin_y, rot, hide_time);
    }

    public static void highlight_object(GameObject obj, Rect size)
    {
        Config.gui_manager.overlay_panel.highlight_object(obj, size);
    }
    public static void hide_hightlight()
    {
        Config.gui_manager.overlay_panel.hide_hightlight();
    }
    public static void highlight_rect(Rect rect)
    {
        Config.gui_manager.overlay_panel.highlight_rect(rect);
    }

    public static void hide_arrow()
    {
        Config.gui_manager.tutorial_arrow.gameObject.SetActive(false);
    }

    /// <summary>
    /// True only within 15 minutes after the first tutorial ended. E.g. an end at 600 s with the
    /// time now 1380 s gives 13 minutes, so it is true. It is never true before the end, since the
    /// end time is still 0.
    /// </summary>
    public static bool is_after_tutorial_time
    {
        get
        {
            if (tutorial_end_time <= 0) return false;
            float min_since = (Time.realtimeSinceStartup - tutorial_end_time) / 60f;
            return min_since <= 15f;
        }
    }

    public static TutorialTask current_task
    {
        get
        {
            return _current_task;
        }
    }

    /// <summary>
    /// Matches screen-panel children by name: the fullscreen button is always shown and every other
    /// child follows show_other. It then hides the capacity and new-content containers and shows
    /// the panel itself.
    /// </summary>
    public static void show_fullscreen_button(bool show_other)
    {
        string name1 = Config.gui_manager.screen_panel.fullscreen_btn.gameObject.name;
        string name2 = Config.gui_manager.screen_panel.settings.gameObject.name;
        foreach (Transform child in Config.gui_manager.screen_panel.gameObject.transform)
        {
            if (child.name == name1)
            {
                child.gameObject.SetActive(true);
            }
            else {                
                child.gameObject.SetActive(show_other);
            }
        }
        Config.gui_manager.resources_panel.capacity_contanier.SetActive(false);
        Config.gui_manager.shop_panel.new_content_container.SetActive(false);
        Config.gui_manager.screen_panel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Subscribes on_event_dispatched to each later step's trigger event. An event is skipped when
    /// its quest has already started or, for level1_start, when the PvE tutorial flag bit is
    /// already set in the user's flags.
    /// </summary>
    public static void AddTutorialEventListeners()
    {
        if (tutorial_event == null)
            tutorial_event = new EventDispatcher();

        if (!QuestManager.is_quest_started(PvpBranch1QuestBase._base_class.class_id))
            QuestManager.events.addEventListener("shokers_produce_tutorial_start", on_event_dispatched);

        if (!QuestManager.is_quest_started(PvpBranch1QuestBase._base_class.class_id))
            QuestManager.events.addEventListener("pve3_tutorial_start", on_event_dispatched);

        if ((Config.app_user.tutorial_flag & SharedConfig.tutorial_pve3_flag) == 0)
            PveManager.events.addEventListener("level1_start", on_event_dispatched);

        if (!QuestManager.is_quest_started(PvpBranch3QuestBase._base_class.class_id))
            QuestManager.events.addEventListener("tutorial_camp_upgrade", on_event_dispatched);

        if (!QuestManager.is_quest_started(PvpBranch15QuestBase._base_class.class_id))
            QuestManager.events.addEventListener("tutorial_pvp_task", on_event_dispatched);

    }

    /// <summary>
    /// Each case removes its own subscription before queuing the matching step, so one registration
    /// starts that step at most once.
    /// </summary>
    private static void on_event_dispatched(SimpleEvent ev)
    {
        Debug.Log("Recieved event " + ev.type);
        switch (ev.type)
        {
            case "shokers_produce_tutorial_start":
                QuestManager.events.removeEventListener("shokers_produce_tutorial_start", on_event_dispatched);
                start_single_task(new Task6());
                break;
            case "pve3_tutorial_start":
                QuestManager.events.removeEventListener("pve3_tutorial_start", on_event_dispatched);
                start_single_task(new Task7());
                break;
            case "level1_start":
                PveManager.events.removeEventListener("level1_start", on_event_dispatched);
                start_single_task(new PVE3StartTask());
                break;
            case "tutorial_camp_upgrade":
                QuestManager.events.removeEventListener("tutorial_camp_upgrade", on_event_dispatched);
                start_single_task(new UpgradeCampTask());
                break;
            case "tutorial_pvp_task":
                QuestManager.events.removeEventListener("tutorial_pvp_task", on_event_dispatched);
                start_single_task(new PVPTask());
                break;

        }
    }

    /// <summary>
    /// Queues a step and starts it only if no step is running; otherwise the step waits for
    /// end_single_task. If the task is already queued, the head is dequeued instead and nothing is
    /// added.
    /// </summary>
    public static void start_single_task(TutorialTask task)
    {
        if (_tasks == null) _tasks = new Queue<TutorialTask>();
        if (_tasks.Contains(task))
        {
            _tasks.Dequeue();
            return;
        }
        Debug.Log("start_single_task : " + task);
        _tasks.Enqueue(task);
        try_start_single_task();
    }

    /// <summary>
    /// Starts the head step without removing it, so the queue still holds it while it runs.
    /// </summary>
    private static void try_start_single_task()
    {
        if (_current_task == null && _tasks != null && _tasks.Count > 0)
        {
            _tutorial_active = true;
            _current_task = _tasks.Peek();
            Debug.Log("Starting " + _current_task);
            _current_task.start();
        }
    }

    /// <summary>
    /// Called when a single step finishes. If it is the current step it is dequeued from the head.
    /// With the queue now empty it raises on_tutorial_ended and refreshes quests. Otherwise it
    /// starts the new head, unless the finished task is still queued.
    /// </summary>
    public static void end_single_task(TutorialTask task)
    {
        _tutorial_active = false;
        if (_current_task == task)
        {
            _current_task = null;
            if (_tasks.Count > 0)
                _tasks.Dequeue();
        }
        if (_tasks.Count <= 0)
        {
            if (TutorialManager.on_tutorial_ended != null) TutorialManager.on_tutorial_ended();
            QuestManager.refresh();
        }
        else {
            if (!_tasks.Contains(task))
                try_start_single_task();
        }
    }

    /// <summary>
    /// Raised by end_single_task when the queue empties; cleared by reset.
    /// </summary>
    public static SimpleDelegate on_tutorial_ended;

    /// <summary>
    /// Skips all remaining steps. It undoes field locks, arrow, highlight and tool, returns home,
    /// and drops scene and dialog callbacks the steps may have set. The closing next_task then sees
    /// an empty queue and runs the full completion path. _tasks must be non-null.
    /// </summary>
    public static void end_all_tasks()
    {
        _tasks.Clear();
        Config.field.unlock_cam();
        Config.field.unlock_field();
        hide_arrow();
        hide_hightlight();

        Config.gui_manager.resources_panel.skip_tutorials_bt.gameObject.SetActive(false);
        Config.field.set_tool("none");
        Config.field.unlock_build_coords();
        Config.scene.return_home();

        Config.scene.on_response = null;
        Config.gui_manager.on_dialog_open = null;
        Config.gui_manager.on_dialog_close = null;
        next_task();
    }

    /// <summary>
    /// Shows or hides the home panels as one group; the resources panel is also toggled by
    /// toggle_battle_gui.
    /// </summary>
    public static void toggle_home_gui(bool is_enabled)
    {
        Config.gui_manager.bottom_right_panel.gameObject.SetActive(is_enabled);
        Config.gui_manager.top_panel.gameObject.SetActive(is_enabled);
        Config.gui_manager.chat_panel.gameObject.SetActive(is_enabled);
        Config.gui_manager.quest_panel.gameObject.SetActive(is_enabled);
        Config.gui_manager.screen_panel.gameObject.SetActive(is_enabled);

        Config.gui_manager.resources_panel.gameObject.SetActive(is_enabled);
        Config.gui_manager.shop_panel.gameObject.SetActive(is_enabled);
        Config.gui_manager.player_panel.gameObject.SetActive(is_enabled);
    }

    public static void toggle_battle_gui(bool is_enabled)
    {
        Config.gui_manager.attack_top_panel.gameObject.SetActive(is_enabled);
        Config.gui_manager.attack_rb_panel.gameObject.SetActive(is_enabled);
        Config.gui_manager.attack_units_panel.gameObject.SetActive(is_enabled);
        Config.gui_manager.attack_player_panel.gameObject.SetActive(is_enabled);
        Config.gui_manager.resources_panel.gameObject.SetActive(is_enabled);
        Config.gui_manager.attack_bottom_panel.gameObject.SetActive(is_enabled);
    }

    /// <summary>
    /// Minutes since the first tutorial ended, rounded up; e.g. 61 s gives 2. Before the end, the
    /// end time is 0, so this counts from game start.
    /// </summary>
    public static int after_tutorial_minute
    {
        get
        {
            float f = ((Time.realtimeSinceStartup - TutorialManager.tutorial_end_time) / 60f);
            return Mathf.CeilToInt(f);
        }
    }

    /// <summary>
    /// Sets every screen-panel child except the music and sound toggles, which keep their state.
    /// </summary>
    public static void toggle_screen_panel(bool is_enabled)
    {
        Transform volmeneToggle = Config.gui_manager.screen_panel.music_toggle.transform;
        Transform soundToggle = Config.gui_manager.screen_panel.sound_toggle.transform;
        foreach (Transform child in Config.gui_manager.screen_panel.transform)
        {
            if (child!=volmeneToggle && child!=soundToggle)
                child.gameObject.SetActive(is_enabled);
        }
    }

    /// <summary>
    /// Created lazily by start_tutorial or AddTutorialEventListeners, cleared by reset.
    /// </summary>
    public static EventDispatcher tutorial_event;

    /// <summary>
    /// Set back to false whenever the first tutorial starts.
    /// </summary>
    public static bool use_boost = false;
}
