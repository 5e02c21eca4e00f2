/*
 * Runs the game client's session from startup to shutdown. At start it rebuilds the shared Config
 * state, initializes the social API after a short delay, and queues a login request once that API
 * reports it is ready. Every server response goes through load_json_data, which applies each key
 * present to the matching manager in a fixed order and clears is_first_request at the end, so
 * first-response setup runs once per connection. Update and FixedUpdate keep the session alive,
 * advance a locally extrapolated server clock and tick users, while disconnect, relogin and
 * restart_game tear that state down again. Attack, view and PvE entry points set Config.mode and
 * queue requests whose responses come back through the same loader.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using socialapi;
using Playnomics;

/// <summary>
/// Extends BaseScene, overriding its OnApplicationQuit and restart_game and calling the base
/// versions from both.
/// </summary>
public class Scene : BaseScene
{
    //////////////////////////////////////////
    private float _tick_timer;
    /// <summary>
    /// Seconds of FixedUpdate time accumulated while connected; it is reset to zero only in Start.
    /// </summary>
    private float _start_timer = 0;
    //////////////////////////////////////////
    public bool is_first_request;
    /// <summary>
    /// Set true by load_json_data on the first accepted response and false by disconnect and
    /// restart_game. While it is false, Update skips the inactivity logic, FixedUpdate returns at
    /// once and end_attack_user reports nothing.
    /// </summary>
    public bool is_connected = false;
    /// <summary>
    /// Handlers invoked near the end of every load_json_data pass, after most response keys are
    /// applied; a handler may remove itself, as the inbox opener does.
    /// </summary>
    public SimpleDelegate on_response;
    /// <summary>
    /// Whole server seconds captured when a mobile app pauses; check_game_after_pause compares them
    /// with the server time after resume.
    /// </summary>
    private int _sleep_timer = 0;
    private Vector3 originPosition;
    private Quaternion originRotation;
    public LoadScreen load_screen;
    /// <summary>
    /// Seconds counted in Update outside battle mode and zeroed by every server response through
    /// reset_inactivity; drives both the keep-alive sync and the offline disconnect.
    /// </summary>
    private float _inactive_timer = 0f;
    /// <summary>
    /// Time.time of the last mouse move inside the window, used to decide whether a keep-alive sync
    /// should be sent.
    /// </summary>
    private float _last_activity_time;
    private Vector3 _last_mouse_pos;
    /// <summary>
    /// Server clock in seconds: overwritten from each response's server_time and advanced between
    /// responses by FixedUpdate from local wall-clock deltas.
    /// </summary>
    private double _server_time;
    private bool _hack_closed = false;
    public bool disable_restart;
    /// <summary>
    /// Wall-clock time of the previous connected FixedUpdate. DateTime.MinValue means there is no
    /// baseline yet, so the next FixedUpdate only records the time without advancing the server
    /// clock.
    /// </summary>
    private DateTime _last_dt;
    private HeroItem hero_to_show;
    /// <summary>
    /// Target user id kept between view_user or attack_user and their delayed process_ methods,
    /// because Invoke calls a method by name and cannot pass arguments.
    /// </summary>
    private string _user_to_view;
    
    public void Awake()
    {
        // Added in Awake so the bundle manager is on Config before Start methods run, this one
        // included.
        Config.bundles_manager = gameObject.AddComponent<MobileBundleManager>();
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }

    /// <summary>
    /// Baseline pair for the clock-drift check in FixedUpdate: a UTC timestamp and the millisecond
    /// tick count taken at the same moment, set in Start and again whenever the app resumes.
    /// </summary>
    System.DateTime olddt3;
    long oldTick3;

    // Use this for initialization
    public void Start()
    {
        olddt3 = System.DateTime.UtcNow;
        oldTick3 = Environment.TickCount;
        // Frees draw calls and unused assets before the shared objects are rebuilt and the prefabs
        // below are loaded.
        UIDrawCall.ReleaseAll();
        Resources.UnloadUnusedAssets();
        // Config.scene is the static handle that this class and others use to reach the live
        // scene; OnDestroy sets it back to null.
        Config.scene = this;
        Config.app_user = new User();
        Config.current_user = new User();
        Config.reward_manager = new RewardManager();
        QualityManager.reset();
        Application.targetFrameRate = 50;
        // Marks a fresh session: the next server response is treated as the first one and gets the
        // one-time setup in load_json_data.
        is_first_request = true;
        is_connected = false; 
        _start_timer = 0;

        
        preload_resources();
        ErrorManager.Instance.init();
		
		Singleton<LogManager>.Instance.init();

		// Stores the installed marker in settings only when Config.install is set.
		if (Config.install)
        {
            SettingsManager.write_int("installed", 1);
        }
        // init_api is called by name 0.1 s later rather than directly from Start.
        Invoke("init_api", 0.1f);
        load_screen.login_close();
    }

    public void init_api()
    {
        // Skips reinitialization while a session is live, so a repeated call registers no second
        // INIT_OK handler and sends no second login.
        if (Config.scene.is_connected)
        {
            return;
        }

        // In an iframe the page function is called through ExternalCall with this object's
        // hierarchy path. Elsewhere a JSON object holding only the network name is built and
        // passed straight to set_flashvars.
        if (SharedConfig.social_network == "iframe")
        {
            Application.ExternalCall("SendFlashvarsToPlayer", transform.GetPath());
        }
        else
        {
            Hashtable vars = new Hashtable();
            vars.Add("network", SharedConfig.social_network);
            set_flashvars(vars.toJson());
        }
    }

    public void set_flashvars(string json_vars)
    {
        Hashtable vars = MiniJsonExtensions.hashtableFromJson(json_vars);
        // The INIT_OK listener is registered before init is called, so a completion raised during
        // init still reaches on_api_inited.
        DORDAVIOSocApi.GLOBAL_DISPATCHER.addEventListener(NetworkEvent.INIT_OK, on_api_inited);
        DORDAVIOSocApi.init(vars);
        if (Config.is_mobile)
        {
            // Mobile builds reset the integration manager on each API initialization.
            Singleton<IntegrationManager>.Instance.reset();
        }
    }

    private void on_api_inited(SimpleEvent ev)
    {
        // Unsubscribes first, so a later INIT_OK event does not trigger another login.
        DORDAVIOSocApi.GLOBAL_DISPATCHER.removeEventListener(NetworkEvent.INIT_OK, on_api_inited);
        SettingsManager.init_settings();
        Debug.Log("INIT OK!" + DORDAVIOSocApi.api.getUserNetworkId());
        // viewer_id starts as the network id; load_json_data later replaces it with the server
        // user_id from the user block.
        Config.viewer_id = DORDAVIOSocApi.api.getUserNetworkId();
        login();
    }

    protected override void OnApplicationQuit()
    {
        base.OnApplicationQuit();
        // On quit, chat is disconnected and an exit request is sent through agony_request, the
        // same call used for client error logs, rather than through add_queued_command.
        ChatManager.Instance.disconnect();
        Config.request_queue.agony_request("exit");
    }

    public float start_timer
    {
        // Connected FixedUpdate seconds since Start, read-only from outside.
        get { return _start_timer; }
    }

    public int server_time
    {
        // Whole seconds of the extrapolated server clock, with the fraction cut off: 1234.9 reads
        // as 1234.
        get { return (int)_server_time; }
    }

    public double real_server_time
    {
        // Full-precision server clock, including the fraction that server_time drops.
        get
        {
            return _server_time;
        }
    }

    private void preload_resources()
    {
        // Calls ResourcesManager.GetPrefab once for each prefab at startup. The returned objects
        // are discarded, so only the loading side effect matters.
        ResourcesManager.GetPrefab("Prefubs/Misc/Particles/FireMeduim");
        ResourcesManager.GetPrefab("Prefubs/Misc/Particles/DerbisSmall");
        ResourcesManager.GetPrefab("Prefubs/Misc/Particles/DerbisMedium");
        ResourcesManager.GetPrefab("Prefubs/Misc/Particles/medium_explosion");
        ResourcesManager.GetPrefab("Prefubs/Misc/Particles/BuildingSmoke");
        ResourcesManager.GetPrefab("Prefubs/Skills/nuclear_explosion");
        ResourcesManager.GetPrefab("Prefubs/Skills/money_stole");
        ResourcesManager.GetPrefab("Prefubs/Units/Human/bomb");
        ResourcesManager.GetPrefab("UIItems/healthbar");
        ResourcesManager.GetPrefab("UIItems/ObjectMenu");
        ResourcesManager.GetPrefab("UIItems/ObjectProgress");
        ResourcesManager.GetPrefab("UIItems/MoveArrows");
        ResourcesManager.GetPrefab("UIItems/ObjectTitle");
        ResourcesManager.GetPrefab("UIItems/BuyBuildingMenu");
        ResourcesManager.GetPrefab("UIItems/CollectMoney");
        ResourcesManager.GetPrefab("Prefubs/Misc/highlight");
        ResourcesManager.GetPrefab("Prefubs/Misc/select_material");
    }

    public void Update()
    {
        
        
        // Escape is resolved in priority order and each branch returns. It quits from the loading
        // screen before connecting when no dialog is open, is ignored during loading or the
        // tutorial, quits when disconnected, backs out of the top dialog, returns home from view,
        // preview and replay modes, and in builder mode closes chat or asks to exit.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // Quits only when the loading screen is up, no session exists yet and no dialog is
            // open. With a dialog open the press falls through and is swallowed by the next check.
            if (load_screen.gameObject.activeSelf && !Config.scene.is_connected && Config.gui_manager.shown_dialog_count == 0)
            {
                on_exit();
                return;
            }
            
            if (load_screen.gameObject.activeSelf || TutorialManager.tutorial_active)
            {
                return;
            }

            if (!is_connected)
            {
                on_exit();
                return;
            }
            
            if (Config.gui_manager.shown_dialog_count > 0)
            {
                Config.gui_manager.get_current_dialog().on_back();
                return;
            }
            
            if (Config.mode == StageMode.MODE_FRIEND_VIEW
                || Config.mode == StageMode.MODE_USER_VIEW
                || Config.mode == StageMode.MODE_PVE_PREVIEW
                || Config.mode == StageMode.MODE_PVP_PREVIEW
                || Config.mode == StageMode.MODE_REPLAY)
            {
                return_home();
                return;
            }
            
            if (Config.mode == StageMode.MODE_BUILDER)
            {
                if (Config.gui_manager.chat_panel.closed == false)
                {
                    Config.gui_manager.chat_panel.on_toggle_chat();
                    return;
                }

                // The exit prompt is an alert whose on_ok calls on_exit.
                Hashtable data = new Hashtable();
                data.Add("title", LanguageManager.get_key("exit_game_label"));
                data.Add("text", LanguageManager.get_key("exit_game_warninig"));
                data.Add("on_ok", new SimpleDelegate(on_exit));
                GenericBaseDialog<AlertDialog>.show_dialog(data);
            }
            
        }

        if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.L))
        {
            // Shift+L passes the full debug log to a page-side saveFile function.
            Application.ExternalCall("saveFile", RtsDebug.get_full_log());
        }



        if (is_connected)
        {
            
            // Battle time does not count towards inactivity, but the timer keeps the value it had
            // before the battle.
            if (!Config.is_battle_mode())
            {
                _inactive_timer += Time.deltaTime;
            }
            // After player_online_time seconds without a server response the session is dropped
            // and the offline dialog shown, with run_timer false. Because disconnect clears
            // is_connected, this block stops running after the first trigger.
            if (_inactive_timer > SharedConfig.player_online_time)
            {
                disconnect(LanguageManager.get_key("offline_title"), LanguageManager.get_key("offline_text"), LanguageManager.get_key("offline_button"), false);
            }
            // After 150 s a sync is queued only if the tutorial is active or the mouse moved in
            // the last 150 s. Example: timer at 150 s and a move 40 s ago queues a sync and resets
            // the timer. With the last move 200 s ago nothing is sent and the timer keeps growing
            // towards the offline limit.
            if (_inactive_timer >= 150f)
            {
                if (TutorialManager.tutorial_active || Time.time - _last_activity_time < 150f)
                {
                    Config.request_queue.add_queued_command("sync");
                    _inactive_timer = 0;
                }
            }
            if (Input.mousePosition != _last_mouse_pos)
            {
                // Only positions inside the window (0 to Screen.width, 0 to Screen.height) count
                // as activity. A cursor outside leaves both the timestamp and the stored position
                // unchanged.
                if (Input.mousePosition.x >= 0 && Input.mousePosition.y >= 0)
                {
                    if (Input.mousePosition.x <= Screen.width && Input.mousePosition.y <= Screen.height)
                    {
                        _last_activity_time = Time.time;
                        _last_mouse_pos = Input.mousePosition;
                    }
                }
            }
        }

        // Coroutines run through CoroutineManager advance here every frame, whether or not a
        // session is connected.
        CoroutineManager.Instance.UpdateAllCoroutines(Time.frameCount, Time.time);
    }

    public void reset_inactivity()
    {
        // Called at the start of every load_json_data pass, so any server response restarts the
        // inactivity count.
        _inactive_timer = 0f;
    }

    public void disconnect()
    {
        // Tears down the session locally without a server call: clears the field, queue, chat and
        // dialogs and resets the reward seed to 0. is_first_request is set so the next response is
        // handled as a new login.
        Config.field.clear_field();
        is_connected = false;
        is_first_request = true;
        Config.request_queue.clear_queue();
        Config.reward_manager.seed = 0;
        ChatManager.Instance.Clear();
        Config.gui_manager.close_all_dialogs();
        load_screen.close();
    }

    public void disconnect(string title, string text, string button_text, bool run_timer)
    {
        // Runs the plain teardown first, then shows the offline dialog with the given texts;
        // run_timer is passed under the key run_time.
        disconnect();
        Hashtable vars = new Hashtable();
        vars.Add("title", title);
        vars.Add("text", text);
        vars.Add("button_text", button_text);
        vars.Add("run_time", run_timer);
        GenericBaseDialog<OfflineDialog>.show_dialog(vars);
    }

    private void on_exit()
    {
        Application.Quit();
    }

    public void FixedUpdate()
    {
        // Nothing below runs without a session, so the server clock, start timer and user ticks
        // all stop while disconnected.
        if (!is_connected) {
            return;
        }

        // Advances the server clock by the real wall time since the previous FixedUpdate, so it
        // keeps counting across pauses and time-scale changes. Example: server_time 1000.0 plus
        // 0.02 s since the last step gives 1000.02.
        if (_last_dt != DateTime.MinValue)
        {
            _server_time += (DateTime.Now - _last_dt).TotalSeconds;
        }
        _last_dt = DateTime.Now;
        // Time.deltaTime inside FixedUpdate is the fixed step, so this timer follows game time,
        // unlike the wall-clock server clock above.
        _start_timer += Time.deltaTime;

        // Users tick at most once per TICK_UPDATE_INTERVAL seconds of game time; the next deadline
        // is stored in _tick_timer.
        if (_tick_timer < Time.time)
        {
            Config.app_user.tick();
            // current_user is ticked separately only when it holds a different user_id from
            // app_user.
            if (Config.app_user.user_id != Config.current_user.user_id)
            {
                Config.current_user.tick();
            }
            _tick_timer = Time.time + Config.TICK_UPDATE_INTERVAL;
        }

        // Compares the UTC wall time elapsed since the baseline with the Environment.TickCount
        // time elapsed over the same span. The baseline is not moved here, so any gap accumulates
        // from Start or the last resume. Above 5000 ms restart_game is called. Example: 600000 ms
        // of wall time against 594000 ms of ticks gives 6000 and restarts.
        if (!_hack_closed && is_connected)
        {

            //HACK_PROTECTION
            float deltaFrameTime = Mathf.Abs((float)((DateTime.UtcNow - olddt3).TotalMilliseconds - (Environment.TickCount - oldTick3)));
            if (deltaFrameTime > 5000)
            {
                hack_disconect();
            }
        }
    }
    /// <summary>
    /// Ends the session through restart_game rather than through disconnect.
    /// </summary>
    public void hack_disconect()
    {
        restart_game();
    }
    private void login()
    {
        // Login is skipped while a session is live. Statistics are initialized only on this path,
        // not on later relogins.
        if (Config.scene.is_connected) {
            return;
        }
        
        StatisticsManager.init_statistics();
        relogin();
    }

    public void relogin()
    {
        // During the tutorial a relogin reloads the whole game through the social API instead of
        // sending login.
        if (TutorialManager.tutorial_active)
        {
            DORDAVIOSocApi.reload_game();
            return;
        }
        // Managers are reset, the seed zeroed and the mode forced to builder before the login
        // request is queued with the app friends list, so the response lands on clean state.
        reset_managers();
        Config.reward_manager.seed = 0;
        Config.mode = StageMode.MODE_BUILDER;
        Config.request_queue.add_queued_command(
            "login",
            new Hashtable()
            {
                {"friends", FriendsAppList.toStr()}
            });
    }

    public void reset_managers()
    {
        // Resets every per-session manager; used by both relogin and restart_game.
        GuiManager.Instance.reset();
        if (Config.is_mobile)
        {
            Singleton<IntegrationManager>.Instance.reset();
        }
        ItemsManager.reset();
        UpgradesManager.reset();
        PveManager.reset();
        Singleton<DailyGiftsManager>.Instance.reset();
        QuestManager.reset();
        ChatManager.Instance.reset();
        DefenceUnitsManager.clear();
        HeroesManager.reset();
        AttackManager.Instance.reset_attack();
        TutorialManager.reset();
        EffectsManager.Instance.clear_effects();
        StatisticsManager.reset();
        SettingsManager.reset_buildings_data();
    }

    public void load_json(string raw_json)
    {
        // Parses the raw JSON into a Hashtable and passes it to load_json_data.
        load_json_data(MiniJsonExtensions.hashtableFromJson(raw_json));
    }

    public void load_json_data(Hashtable obj)
    {
        // Keeps the screen awake during the tutorial, training, battles and previews; every other
        // mode restores the system sleep setting.
        if (TutorialManager.tutorial_active
            || Config.mode == StageMode.MODE_FRIEND_TRAINING
            || Config.mode == StageMode.MODE_PVE_BATTLE
            || Config.mode == StageMode.MODE_PVE_PREVIEW
            || Config.mode == StageMode.MODE_PVP_BATTLE
            || Config.mode == StageMode.MODE_PVP_PREVIEW)
        {
            Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
        }
        else{
            Screen.sleepTimeout = (int)SleepTimeout.SystemSetting;
        }

        reset_inactivity();

        // Credentials sent by the server are saved before any of the early returns below can stop
        // processing.
        if (obj.ContainsKey("auth_data"))
        {
            Hashtable auth_data = obj["auth_data"] as Hashtable;
            DORDAVIOSocApi.api.saveAuthData(auth_data["user_id"].ToString(), auth_data["auth_key"].ToString());
        }

        if (obj.ContainsKey("render_time"))
        {
            RtsDebug.Log("[Server render] " + obj["render_time"].ToString());
            RtsDebug.Log("[Server processor] " + obj["processor_time"].ToString());
        }

        // A relogin response clears cached building data, disconnects and starts a new login,
        // ignoring the rest of the response.
        if (obj.ContainsKey("relogin"))
        {
            SettingsManager.buildings_update_data = "";
            Config.scene.disconnect();
            relogin();
            return;
        }

        // An error response is only printed to the in-game console in red. Nothing else in it is
        // applied and is_first_request stays unchanged.
        if (obj.ContainsKey("error"))
        {
            RtsConsole.add_line("[ff0000]" + obj["error"].ToString());
            return;
        }

        // A seed error ends the session. The alert cannot be closed, and its only button restarts
        // the game.
        if (obj.ContainsKey("seed_error"))
        {
            Config.scene.disconnect();
            Hashtable data = new Hashtable();
            data.Add("title", LanguageManager.get_key("seed_error_title"));
            data.Add("text", 
                LanguageManager.get_key(Config.is_mobile ? "seed_error_text_mobile" : "seed_error_text"));
            data.Add("on_ok", new SimpleDelegate(restart_game));
            data.Add("ok_label", LanguageManager.get_key("offline_button"));
            data.Add("no_close", true);
            
            GenericBaseDialog<AlertDialog>.show_dialog(data);
            return;
        }
        if (obj.ContainsKey("messages"))
        {
            var messages = RtsHash.messages(obj);
            for (int i = 0; i < messages.Count; i++) {
                Config.gui_manager.spawn_notice_text(LanguageManager.get_key(messages[i].ToString()), Color.yellow);
            }
        }

        // The server clock is reset from every response that carries server_time. Time.timeScale
        // goes back to 1 except in replay mode. On the first response _last_dt is cleared, so time
        // spent before connecting is not added by FixedUpdate.
        if (obj.ContainsKey("server_time"))
        {
            _server_time = Double.Parse(obj["server_time"].ToString());
            if (Config.mode != StageMode.MODE_REPLAY)
            {
                Time.timeScale = 1f;
            }

            if (is_first_request)
            {
                _last_dt = DateTime.MinValue;
            }
        }

        // An alert response shows a localized message, forces builder mode and reopens the load
        // screen after 0.5 s, yet processing continues below.
        if (obj.ContainsKey("alert"))
        {
            Hashtable data = new Hashtable();
            data.Add("title", LanguageManager.get_key("alert"));
            data.Add("text", LanguageManager.get_key(obj["alert"].ToString()));
            GenericBaseDialog<AlertDialog>.show_dialog(data);
            Config.mode = StageMode.MODE_BUILDER;
            Invoke("open_load_screen", 0.5f);
        }

        // version is read unconditionally, so every response that reaches this point must carry
        // it. A server version above SharedConfig.version, e.g. 42 against 41, shows the update
        // dialog and stops.
        int version = (int)obj["version"];

        if (version > SharedConfig.version)
        {
            version_error();
            return;
        }

        // The first accepted response marks the scene connected and prepares in-app purchasing if
        // it is not ready yet.
        if (is_first_request)
        {
            Config.scene.is_connected = true;
            if (!IAPController.Instance.IsReadyForUse)
            {
                IAPController.Instance.PrepareForUse(null);
            }
        }

        // The reward seed only rises: server 15 against a local 18 keeps 18, and server 20 raises
        // it to 20. It returns to 0 only through disconnect, relogin or restart_game.
        if (obj.ContainsKey("seed"))
        {
            int seed = int.Parse(obj["seed"].ToString());
            Config.reward_manager.seed = Mathf.Max(seed, Config.reward_manager.seed);
        }

        if (obj.ContainsKey("clan_event_pre_update"))
        {
            ClanManager.process_clan_event(obj["clan_event_pre_update"] as Hashtable);
        }

        bool is_all_field = false;
        bool processed_field = false;
        bool is_home = obj.ContainsKey("home");
        
        // Snapshots taken before the user data is overwritten; checks further down compare against
        // them to detect color, gold and HQ level changes in this response.
        int old_total_color = (int)Config.app_user.color;
        int old_user_gold = (int)Config.app_user.gold;
        int old_user_hq_level = (int)Config.app_user.hq_level;

        if (obj.ContainsKey("user"))
        {
            // Level, rank, clan and exp are snapshotted in the same way for the user block's own
            // change checks.
            int old_level = (int)Config.app_user.level;
            int old_rank = Config.app_user.rank;
            int old_clan_id = Config.app_user.clan_id;
            int old_exp = (int)Config.app_user.exp;

            Config.app_user.from_json_data(RtsHash.user(obj));
            Config.viewer_id = Config.app_user.user_id;
            // A server exp below the client's value is reported to the server as a client error,
            // and on dev builds is also shown as an alert; the server value is kept.
            if (old_exp > (int)Config.app_user.exp)
            {
                if (Config.is_dev)
                {
                    Hashtable data = new Hashtable();
                    data.Add("title", "exp error");
                    data.Add("text",
                        "Warning ! Server exp smaller than client. Client: " + old_exp + ", Server: " + Config.app_user.exp);
                    GenericBaseDialog<AlertDialog>.show_dialog(data);
                }
                Config.request_queue.agony_request("log_client_error",
                    new Hashtable() { { "error", "exp error Client: " + old_exp + ", Server: " + Config.app_user.exp } });
            }

            Config.app_user.check_level_up();
            Config.app_user.check_inbox();
            // Rank-up and level-up follow-ups fire only on later responses, so logging in at a new
            // level does not replay them. On the first response the levelup key is handled further
            // down.
            if (is_first_request == false)
            {
                //Check if we need to show ab version
                StatisticsManager.update_ab_version();
                //Check if we need show rank up post
                if (old_rank != Config.app_user.rank)
                {
                    if (TutorialManager.tutorial_active == false)
                    {
                        show_rankup(Config.app_user.rank);
                    }
                }
                //Check if we need show level up post
                if (old_level != (int)Config.app_user.level)
                {
                    if (TutorialManager.tutorial_active == false)
                    {
                        show_levelup((int)Config.app_user.level);
                    }
                    StatisticsManager.track_level_up((int)Config.app_user.level);

                    // When the response carries turbo along with a level change, the request queue
                    // is flushed at once with flush(false).
                    if (obj.ContainsKey("turbo"))
                    {
                        Config.request_queue.flush(false);
                    }
                }
            }

            // current_user is taken from an explicit current_user block, or from the player's own
            // user block when at home or viewing oneself; otherwise it keeps its previous data.
            if (obj.ContainsKey("current_user"))
            {
                Config.current_user.from_json_data(RtsHash.current_user(obj));
            }
            else if (is_home || Config.is_player_user())
            {
                Config.current_user.from_json_data(RtsHash.user(obj));
            }
            // ClanUser is cleared here and assigned again further down from app_user or
            // current_clan_user.
            Config.current_user.ClanUser = null;
            if (is_first_request == false && old_clan_id != (int)Config.app_user.clan_id)
            {
                ChatManager.Instance.update_user();
            }

            if (obj.ContainsKey("user_udated"))
            {
                ChatManager.Instance.update_user();
            }

            // Tutorial listeners and notifications are set up once, on the first response that
            // carries a user.
            if (is_first_request)
            {
                TutorialManager.AddTutorialEventListeners();

                NotificationManager.Instance.init();
            }
        }

        if (obj.ContainsKey("clan_udated"))
        {
            ChatManager.Instance.update_clan();
        }

        if (obj.ContainsKey("clan_user"))
        {
            // Replaces the player's clan membership record and copies it into the cached clan info
            // when that clan is loaded.
            Config.app_user.ClanUser = ClanUserBase.from_json_data(obj["clan_user"] as Hashtable);

            if (ClanInfoManager.contains(Config.app_user.clan_id))
            {
                ClanInfoBase clan_info = ClanInfoManager.get_clan_info(Config.app_user.clan_id);
                clan_info.update_clan_member(obj["clan_user"] as Hashtable);
            }

            if (obj.ContainsKey("clan_created"))
            {
                show_clan_created(obj["clan_created"].ToString());
            }
        }
        
        
        if (obj.ContainsKey("clan_event"))
        {
            ClanManager.process_clan_event(obj["clan_event"] as Hashtable);
        }
        if (obj.ContainsKey("clan_dissolution"))
        {
            // A clan dissolution drops the membership locally.
            Config.app_user.clan_id = 0;
            Config.app_user.ClanUser = null;
        }
        

        // current_user's ClanUser mirrors the player's own record when viewing oneself; otherwise
        // it comes from current_clan_user when present.
        if (Config.is_player_user())
        {
            Config.current_user.ClanUser = Config.app_user.ClanUser;
        }
        else if (obj.ContainsKey("current_clan_user"))
        {
            Config.current_user.ClanUser = ClanUserBase.from_json_data(obj["current_clan_user"] as Hashtable);
        }

        // under_attack and ban stop processing here. The field, items, GUI refresh and the
        // is_first_request reset are all skipped, so the next response is still handled as a first
        // one.
        if (obj.ContainsKey("under_attack"))
        {
            GenericBaseDialog<UnderAttackDialog>.show_dialog(null);
            return;
        }

        if (obj.ContainsKey("ban"))
        {
            Hashtable data = new Hashtable();
            data.Add("time", obj["ban"]);
            GenericBaseDialog<BanDialog>.show_dialog(data);

            return;
        }

        if (obj.ContainsKey("pve"))
        {
            // The PvE data is told whether this response also carries a full field.
            PveManager.load_pve(RtsHash.pve(obj), obj.ContainsKey("field") && RtsHash.is_all_field(obj));
        }

        if (obj.ContainsKey("upgrades"))
        {
            UpgradesManager.load_upgrades(RtsHash.upgrades(obj));
        }

        if (obj.ContainsKey("current_upgrades"))
        {
            UpgradesManager.load_current_upgrades(RtsHash.current_upgrades(obj));
        }

        TournamentManager.load_response(obj);
        ClanTournamentManager.load_response(obj);

        if (obj.ContainsKey("field"))
        {
            // is_all_field marks a complete field load rather than a partial update. Further down
            // it gates worker placement, dialog closing, reopening the load screen, loot
            // calculation, colors, sound mode and the camera reset.
            is_all_field = RtsHash.is_all_field(obj);
            Config.field.from_obj(obj);
            processed_field = true;
            if (is_all_field)
            {
                if (Config.is_player_user())
                {
                    // Building counts are analysed only on the player's own first full field.
                    if (is_first_request)
                    {
                        Config.field.analize_blds_count();
                    }
                    WorkerManager.AddWorkersToStage();
                }
                BombAI.no_targets = false;
                if (TutorialManager.tutorial_active == false)
                {
                    Config.gui_manager.close_all_dialogs();
                }

                Invoke("open_load_screen", 0.5f);
            }

            if (Config.is_player_user())
            {
                UnitsCapacityManager.cache_available_units();
            }
        }

        if (obj.ContainsKey("levelup"))
        {
            // On the first response a levelup flag shows the dialog and tracks the level. On later
            // responses it only refreshes the chat user, because level changes there are handled
            // in the user block above.
            if (is_first_request)
            {
                if (TutorialManager.tutorial_active == false)
                {
                    show_levelup((int)Config.app_user.level);
                }
                StatisticsManager.track_level_up((int)Config.app_user.level);
            }
            else
            {
                ChatManager.Instance.update_user();
            }
        }

        // HQ growth against the earlier snapshot refreshes the new-shop-content markers: going
        // from 3 to 4 triggers it, 4 to 4 does not.
        if (old_user_hq_level < (int)Config.app_user.hq_level)
        {
            LimitationManager.update_shop_new_content();
        }

        if (is_all_field && !Config.is_player_user())
        {
            AttackManager.Instance.calc_avaliable_loot();
        }

        // The own base and deploy mode use the player's defence units; other views, except friend
        // training, use the viewed user's. A full field first resets drones, defence units, heroes
        // and attack state.
        if (Config.is_player_user() || Config.mode == StageMode.MODE_DEPLOY)
        {
            if (is_all_field)
            {
                DronManager.AddDrons(true);
                DefenceUnitsManager.clear();
                HeroesManager.clear();
                AttackManager.Instance.reset_attack();
            }
            DefenceUnitsManager.update_defence_units(Config.app_user.defence_units);
        }
        else if (Config.mode != StageMode.MODE_FRIEND_TRAINING)
        {
            DefenceUnitsManager.update_defence_units(Config.current_user.defence_units);
        }

        if (obj.ContainsKey("heroes"))
        {
            HeroesManager.load_user_heroes(RtsHash.heroes(obj));
        }

        if (!Config.is_player_user() && obj.ContainsKey("current_user_heroes"))
        {
            HeroesManager.load_current_heroes(obj["current_user_heroes"] as ArrayList);
        }


        if (obj.ContainsKey("new_hero"))
        {
            HeroesManager.add_new_hero(obj["new_hero"] as Hashtable);
        }

        // Friend training takes the viewed user's defence units only when current_user data
        // arrived in this same response.
        if (!Config.is_player_user() && obj.ContainsKey("current_user")
            && Config.mode == StageMode.MODE_FRIEND_TRAINING)
        {
            DefenceUnitsManager.update_defence_units(Config.current_user.defence_units);
        }


        //Update Player color
        if (Config.is_player_user())
        {
            // At home the Blue team color is applied again on a home response or when the player's
            // color changed. When another full field is viewed, Red takes the player's color and
            // Blue the viewed user's.
            if (is_home || old_total_color != (int)Config.app_user.color)
            {
                MaterialsManager.apply_player_color((int)TeamColor.Blue, (int)Config.app_user.color);
            }
        }
        else if (is_all_field)
        {
            MaterialsManager.apply_player_color((int)TeamColor.Red, (int)Config.app_user.color);
            MaterialsManager.apply_player_color((int)TeamColor.Blue, (int)Config.current_user.color);
        }

        if (processed_field)
        {
            // After any field data, unit and hero positions are checked and daily bonuses rebuilt.
            // A full field with an HQ also centres the current camera on it and resets the zoom.
            DefenceUnitsManager.check_positions();
            HeroesManager.check_hero_positions();
            DailyBonusManager.create_or_refresh_bonuses();
            if (is_all_field && LimitationManager.hq != null)
            {
                Config.camera_manager.cameras[Config.camera_manager.current_cam].instatn_move(LimitationManager.hq.object_transform.position);
                Config.camera_manager.cameras[Config.camera_manager.current_cam].reset_zoom();
            }
        }
        if (obj.ContainsKey("quests"))
        {
            QuestManager.load_quest_quests(RtsHash.quests(obj));
            // The quest panel is initialized only the first time quests arrive.
            if (!Config.gui_manager.quest_panel.Inited)
            {
                Config.gui_manager.quest_panel.init();
            }
        }
        if (obj.ContainsKey("items"))
        {
            ItemsManager.load_items(RtsHash.items(obj));
        }
        else if (is_all_field)
        {
            ItemsManager.force_item_changed();
        }
        if (is_all_field || obj.ContainsKey("check_inventory"))
        {
            if (Config.is_player_user())
            {
                ItemsManager.check_inventory_size();
            }
        }
        // Actions either load new data or refresh the existing data, on every response that
        // reaches this point.
        if (obj.ContainsKey("actions"))
        {
            Singleton<ActionsManager>.Instance.load_data(obj["actions"] as Hashtable);
        }
        else
        {
            Singleton<ActionsManager>.Instance.refresh();
        }

        if (is_first_request)
        {
            // First-response setup: statistics start with the load time since startup, followed by
            // the friend list, worker actions, camera settings and building data.
            RtsDebug.Log("AB session is '" + Config.app_user.ab_group + "'");
            //Launching statistics
            StatisticsManager.launch();
            StatisticsManager.track_loading_time(Time.realtimeSinceStartup);

            if (obj.ContainsKey("friends"))
            {
                FriendsAppList.load_server_info(RtsHash.friends(obj));
                Config.gui_manager.friend_list_panel.Clear();
                Config.gui_manager.friend_list_panel.init();
                QuestManager.add_event("od_friends", "", RtsHash.friends(obj).Count);
            }
            WorkersActionManager.Instance.init();

            Application.ExternalCall("show_like_block");
            Config.camera_manager.read_settings();

            LimitationManager.update_buldings_data();
        }

        if (obj.ContainsKey("elo"))
        {
            // The elo win and lose values feed the rating shown and sent after an attack.
            Hashtable elo = obj["elo"] as Hashtable;
            Config.current_user.elo_win = int.Parse(elo["win"].ToString());
            Config.current_user.elo_lose = int.Parse(elo["lose"].ToString());
        }
        
        if (obj.ContainsKey("attack_list"))
        {
            AttackListManager.Load_attacks_all(RtsHash.attack_list(obj));
        }

        if (obj.ContainsKey("inbox"))
        {
            // If the inbox has something to show on the first response, a one-shot handler is
            // added to on_response. It opens the inbox dialog and removes itself, so it fires only
            // once, at the on_response call further down in this same pass.
            if (InboxManager.load_inbox(RtsHash.inbox(obj)) && is_first_request)
            {
                //Open inbox after load screen will close;
                SimpleDelegate foo = null; 
                foo = delegate
                {
                    GenericBaseDialog<InboxDialog>.show_dialog(null);
                    on_response -= foo;
                };
                on_response += foo;
            }
        }

        // An account still named Noname on first login gets its name set from the social profile's
        // first name, flagged as the first naming.
        if (is_first_request && Config.app_user.name == "Noname")
        {
            Config.request_queue.add_queued_command(
                "set_name", new Hashtable()
                {
                    { "name", DORDAVIOSocApi.socApiUser.first_name},
                    { "first", true }
                });
        }

        if (Config.is_mobile)
        {
            Singleton<IntegrationManager>.Instance.load_data(obj);
        }

        // A first response that starts the tutorial marks the first request as done and returns.
        // Chat connect, props, the remaining keys, on_response and the GUI refresh are all
        // skipped.
        if (is_first_request && obj.ContainsKey("start_tutorial"))
        {
            is_first_request = false;
            TutorialManager.start_tutorial();
            return;
        }

        if (is_first_request)
        {
            // Chat, gold actions and action start run once per connection.
            ChatManager.Instance.connect();
            GoldsActionManager.Instance.init();
            Singleton<ActionsManager>.Instance.on_start();
        }

        
        if (is_first_request || obj.ContainsKey("home"))
        {
            PropsManager.check_props();
        }

        
        if (obj.ContainsKey("clan_list"))
        {
            ClanManager.load_clans_all(RtsHash.clan_list(obj));
        }

        if (obj.ContainsKey("clan") && obj.ContainsKey("clan_members"))
        {
            int result;
            // A numeric clan value only closes dialogs. A clan object is loaded into
            // ClanInfoManager. If it is the player's clan and is deleted or no longer lists the
            // player, membership is cleared and a notice is shown.
            if (int.TryParse(obj["clan"].ToString(), out result))
            {
                Config.gui_manager.close_all_dialogs();
            }
            else
            {
                ClanInfoManager.load_clan_info(obj);

                Hashtable clan = obj["clan"] as Hashtable;
                if (clan != null)
                {
                    int clan_id = int.Parse(clan["id"].ToString());
                    if (Config.app_user.clan_id == clan_id)
                    {
                        ClanInfoBase clan_info = ClanInfoManager.get_clan_info(clan_id);
                        if (!clan_info.Clan.IsDeleted)
                        {
                            ClanUserBase cu = clan_info.Members.ContainsKey(Config.app_user.user_id) ? clan_info.Members[Config.app_user.user_id] : null;

                            if (cu == null)
                            {
                                Config.app_user.clan_id = 0;
                                Config.app_user.ClanUser = null;
                                Config.gui_manager.spawn_notice_text(LanguageManager.get_key("you_were_excluded_from_clan"), Color.yellow);
                            }
                            else
                            {
                                Config.app_user.ClanUser = cu;
                                Debug.Log("UPDATE USER");
                            }
                        }
                        else
                        {
                            Config.app_user.clan_id = 0;
                            Config.app_user.ClanUser = null;
                            Config.gui_manager.spawn_notice_text(LanguageManager.get_key("you_were_excluded_from_clan"), Color.yellow);
                        }
                    }
                }
            }
        }

        if (obj.ContainsKey("clan_joined"))
        {
            show_clan_joined(obj["clan_joined"].ToString());
        }

        // The sound mode follows the kind of full field loaded: PvE, which also starts that PvE
        // level, the own base, or PvP.
        if (is_all_field)
        {
            if (Config.current_user.is_pve_user)
            {
                SoundManager.Instance.set_mode(SoundModes.PVE);
                PveManager.start_pve(Config.current_user.pve_id);
            }
            else if (Config.is_player_user())
            {
                SoundManager.Instance.set_mode(SoundModes.Main_Building);
            }
            else
            {
                SoundManager.Instance.set_mode(SoundModes.PVP);
            }
        }

        if (obj.ContainsKey("tops_data"))
        {
            TopsManager.recieve_data(obj["tops_data"] as Hashtable);
        }

        if (obj.ContainsKey("current_day_bonus"))
        {
            // A daily bonus shows its dialog, records the day for quests and statistics, and shows
            // the gold action dialog.
            int day = (int)obj["current_day_bonus"];
            Hashtable data = new Hashtable();
            data.Add("current_day_bonus", day);
            GenericBaseDialog<DailyBonusDialog>.show_dialog(data);

            QuestManager.add_event("od_days", "", 1, day);
            StatisticsManager.track_daily_bonus(day);
            GoldsActionManager.Instance.show_dialog();
        }

        // on_response runs after the field and most data are applied but before the keys below.
        if (on_response != null)
        {
            on_response();
        }
        
	    GameUpdateManager.refresh(obj);

        if (obj.ContainsKey("revenge_upd"))
        {
            AttackListManager.update_log(obj["revenge_upd"] as Hashtable);
        }

        if (obj.ContainsKey("last_attack"))
        {
            AttackListManager.add_attack_to_list(obj["last_attack"] as Hashtable);
        }

        if (obj.ContainsKey("items_cooldown"))
        {
            ItemsCooldownManager.from_json(obj["items_cooldown"] as Hashtable);
        }

        if (obj.ContainsKey("bonus_extractors"))
        {
            Config.field.add_friends_extractors_bonuses(int.Parse(obj["bonus_extractors"].ToString()));
        }

        // A gold drop against the snapshot is reported as spending: 1000 before and 750 after adds
        // 250 to the spend quest.
        if (old_user_gold > (int)Config.app_user.gold)
        {
            QuestManager.add_event("spend", "gold", old_user_gold - (int)Config.app_user.gold);
        }

        if (obj.ContainsKey("daily_gifts"))
        {
            Singleton<DailyGiftsManager>.Instance.load_data(obj["daily_gifts"] as ArrayList);
        }

        if (obj.ContainsKey("google_iab_purchases_rewarded"))
        {
            IAPController.Instance.OnConsumeProductServerResponse(obj["google_iab_purchases_rewarded"] as ArrayList);
        }

        if (obj.ContainsKey("google_iab_purchase_payload"))
        {
            IAPController.Instance.OnRequestPayloadResponse(obj["google_iab_purchase_payload"] as Hashtable);
        }


        if (obj.ContainsKey("clan_update_time"))
        {
            ClanInfoManager.syncronize(Config.app_user.clan_id, int.Parse(obj["clan_update_time"].ToString()));
        }


        // Every full pass ends with a GUI and quest refresh and clears is_first_request; the early
        // returns above skip all three.
        Config.gui_manager.refresh_gui();
        QuestManager.refresh();
        is_first_request = false;
    }

    public Hashtable to_json_data()
    {
        // Builds a minimal snapshot with version, user and field, plus quests, items, upgrades and
        // pve as empty lists.
        Hashtable ret = new Hashtable();

        ret["version"] = SharedConfig.version;
        ret["user"] = Config.app_user.to_json_data();
        ret["field"] = Config.field.to_hash(false);
        ret["quests"] = new ArrayList();
        ret["items"] = new ArrayList();
        ret["upgrades"] = new ArrayList();
        ret["pve"] = new ArrayList();

        return ret;
    }

    public void show_levelup(int level)
    {
        // Shows the level-up dialog for the given level and then updates the statistics event.
        Hashtable data = new Hashtable();
        data.Add("level", level);
        GenericBaseDialog<LevelupDialog>.show_dialog(data);

        StatisticsManager.update_event();
    }

    public void show_clan_created(string clan_name)
    {
        Hashtable post_data = new Hashtable();
        // Opens a wall post of the clan-create kind with the clan name as its single parameter.
        post_data.Add("post", PostsList.POST_CLAN_CREATE);
        post_data.Add("params", new object[] { clan_name });
        
        WallPostDialog.init_wall_post(post_data);
    }
    public void show_clan_joined(string clan_name)
    {
        Hashtable post_data = new Hashtable();
        post_data.Add("post", PostsList.POST_CLAN_JOIN);
        post_data.Add("params", new object[] { clan_name });
        WallPostDialog.init_wall_post(post_data);

    }
    public void show_rankup(int rank)
    {
        // The rank tag joins rank and race, so rank 3 gives rang_3_ followed by the race. It
        // serves as both the post tag and the localization key of the post text, and the post
        // opens only if AddPost returns true.
        string current_rank_tag = "rang_" + rank + "_" + Config.app_user.race;
        if (WallPostManager.AddPost(PostsList.POST_RANKUP.name))
        {
            Hashtable post_data = new Hashtable();
            post_data.Add("post", PostsList.POST_RANKUP);
            post_data.Add("tag", current_rank_tag);
            post_data.Add("params", new object[] { LanguageManager.get_key(current_rank_tag) });
            WallPostDialog.init_wall_post(post_data);
        }
    }

    public void end_attack_user_delayed()
    {
        // Replays never end an attack. In the first war tutorial task the end is sent as a
        // tutorial event; otherwise end_attack_user runs after 2 s.
        if (Config.mode == StageMode.MODE_REPLAY)
        {
            return;
        }

        if (TutorialManager.is_first_war_task)
        {
            TutorialManager.tutorial_event.dispatchEvent(new SimpleEvent("war_end"));
        }
        else
        {
            Invoke("end_attack_user", 2f);
        }
    }

    public void end_attack_user()
    {
        // An attack that is not real just returns home without sending any result request.
        if (!AttackManager.Instance.is_real_attack)
        {
            return_home();
            return;
        }

        // attack_ended limits the result report to once per attack, and a dropped connection
        // suppresses it.
        if (Config.current_user.attack_ended || is_connected == false)
        {
            return;
        }

        Config.gui_manager.close_all_dialogs();

        Config.current_user.attack_ended = true;

        // A win needs at least 50% destruction or a destroyed HQ. Elo per star is elo_win/3
        // rounded up, capped at elo_win: elo_win 10 gives 4 per star, so 2 stars give 8 and 3
        // stars give 12, capped to 10. A loss takes elo_lose.
        bool is_win = DestructionManager.percents >= 50 || DestructionManager.hq_destoyed;
        int stars = 0;
        int elo = 0;
        int points = 0;
        if (is_win)
        {
            int new_destroyed_stars = DestructionManager.stars;
            stars = new_destroyed_stars;
            elo = Mathf.CeilToInt((float)Config.current_user.elo_win / 3f) * stars;
            if (elo > Config.current_user.elo_win)
            {
                elo = Config.current_user.elo_win;
            }

            points = TournamentManager.get_points_for_pvp(stars);
        }
        else
        {
            elo = Config.current_user.elo_lose;
        }

        Config.current_user.attack_time = 0;
        // PvE results are sent as end_attack_pve with the heroes the player used, and no win
        // dialog is shown here.
        if (Config.current_user.is_pve_user)
        {
            Config.request_queue.add_queued_command("end_attack_pve",
                    new Hashtable()
                    {
                        { "level_id" , Config.current_user.level_id},
                        { "stolen", Mathf.RoundToInt(AttackManager.Instance.stolen_loot)},
                        { "hq", DestructionManager.hq_destoyed ? 1 : 0},
                        { "percents", DestructionManager.percents},
                        { "user_heroes", AttackManager.Instance.heroes_by_user(Config.app_user.user_id)}
                    });

            DORDAVIOStatistics.Instance.trackMission(is_win ? "won" : "failed", Config.current_user.pve_id.ToString());

        }
        else
        {
            // PvP and training show the win dialog first; the replay bytes, when present, are
            // attached under binary.
            show_win_dialog();

            byte[] replay_data = ReplayManager.Instance.get_replay();

            // Training results are saved without loot, and dead units and used scrolls are
            // restored afterwards. A clan member's fake_attack_used is cleared.
            if (Config.mode == StageMode.MODE_FRIEND_TRAINING)
            {
                if (is_win)
                {
                    QuestManager.add_event("win_training", "", 1);
                }
                //Save data on server
                Hashtable ht = new Hashtable()
                {
                    { "second_user_id" , Config.current_user.user_id},
                    { "hq", DestructionManager.hq_destoyed ? 1 : 0},
                    { "units", AttackManager.Instance.GetAttackedItemsString()},
                    { "destroyed", DestructionManager.percents}
                };

                if (replay_data != null)
                {
                    ht["binary"] = replay_data;
                }

                Config.request_queue.add_queued_command("end_training_attack", ht);
                ItemsManager.restore_dead_units(AttackManager.Instance.GetAttackedUnits());
                ItemsManager.restore_used_scrolls(AttackManager.Instance.GetUsedScrolls());

                if (Config.app_user.has_clan)
                {
                    Config.app_user.ClanUser.fake_attack_used = false;
                }
            }
            else
            {
                //Save data on server
                Hashtable ht = new Hashtable()
                {
                    { "second_user_id" , Config.current_user.user_id},
                    { "hq", DestructionManager.hq_destoyed ? 1 : 0},
                    { "units", AttackManager.Instance.GetAttackedItemsString()},
                    { "extractors", AttackManager.Instance.GetExtractorsString()},
                    { "stolen", Mathf.RoundToInt(AttackManager.Instance.stolen_loot)},
                    { "player_stolen", AttackManager.Instance.player_stolen},
                    { "destroyed", DestructionManager.percents},
                    { "user_heroes", AttackManager.Instance.heroes_by_user(Config.app_user.user_id)},
                    { "second_user_heroes", AttackManager.Instance.heroes_by_user(Config.current_user.user_id)},
                    { "second_user_chargable_items", ChargeManager.GetChargableItemsString()}
                };
                if (replay_data != null)
                {
                    ht["binary"] = replay_data;
                }
                StatisticsManager.track_user_pvp_battle();
                // Real PvP sends loot, extractors, heroes on both sides and chargeable items, then
                // updates tournament values and quest events. Rating, wins and points are added
                // only on a win.
                Config.request_queue.add_queued_command("end_attack", ht);

                //tournament
                TournamentManager.add_user_value("money", Mathf.RoundToInt(AttackManager.Instance.stolen_loot));
                if (is_win)
                {
                    TournamentManager.add_user_value("rating", elo);
                    TournamentManager.add_user_value("win", 1);
                    TournamentManager.add_user_value("points", points);
                    QuestManager.add_event("win", "", 1);
                    QuestManager.add_event("od_pvp", "", 1);
                }

                QuestManager.add_event("steal", "", (int)AttackManager.Instance.stolen_loot);
                QuestManager.add_event("kill", "", AttackManager.Instance.kills);
                QuestManager.add_event("destroy", "wall", DestructionManager.walls);
                if (DestructionManager.hq_destoyed)
                {
                    QuestManager.add_event("destroy", "hq");
                }
                Config.app_user.pvp_battles_number++;
            }
            // After a PvP or training result, attack_time is zeroed and view_time set to
            // int.MaxValue.
            Config.current_user.attack_time = 0;
            Config.current_user.view_time = int.MaxValue;
        }

        // Each path that reports a result ends by printing stats, clearing the field and removing
        // attack buffs.
        AttackManager.Instance.print_attack_stats();
        Config.field.clear_field();
        BuffManager.Instance.remove_attack_buffs();
    }

    public void show_win_dialog()
    {
        // Stars: one for 50% or a destroyed HQ, one more for both together, one more for 100%. So
        // 60% with the HQ gives 2, 40% with the HQ gives 1, and 100% without the HQ gives 2. Elo
        // follows the same rule as end_attack_user, and exp uses the defender's HQ level and
        // stars, or 0 on a loss.
        bool is_win = DestructionManager.percents >= 50 || DestructionManager.hq_destoyed;
        int stars = 0;
        int elo = 0;
        int points = 0;
        if (is_win)
        {
            float percents = DestructionManager.percents;
            int new_destroyed_stars = (percents >= 50f || DestructionManager.hq_destoyed ? 1 : 0)
                + (percents >= 50f && DestructionManager.hq_destoyed ? 1 : 0)
                + (percents >= 100f ? 1 : 0);
            stars = new_destroyed_stars;
            elo = Mathf.CeilToInt((float)Config.current_user.elo_win / 3f) * stars;
            if (elo > Config.current_user.elo_win)
            {
                elo = Config.current_user.elo_win;
            }

            points = TournamentManager.get_points_for_pvp(stars);
        }
        else
        {
            elo = Config.current_user.elo_lose;
        }
        int exp = (is_win ? CostsManager.get_hero_exp_for_pvp((int)Config.current_user.hq_level, stars) : 0);
        Hashtable data = new Hashtable();
        data.Add("win", is_win);
        data.Add("damage", DestructionManager.percents);
        data.Add("resources", Mathf.RoundToInt(AttackManager.Instance.stolen_loot));
        data.Add("elo", elo);
        data.Add("exp", exp);
        data.Add("points", points);

        GenericBaseDialog<WinDialog>.show_dialog(data);
    }

    public void return_home()
    {
        // Restores the normal time scale, unloads assets and defers the actual return by 1 s
        // through process_return_home.
        Time.timeScale = 1f;
        ResourcesManager.unload_unused_assets();
        Invoke("process_return_home", 1f);
        load_screen.close();
    }

    private void process_return_home()
    {
        Config.field.clear_field();
        EffectsManager.Instance.clear_effects();
        // Leaving a battle hooks follow-ups onto the next load_screen open: a hero heal and
        // level-up check, plus a rating prompt on mobile after PvP. The mode switches to builder
        // before return_home is queued.
        if (Config.mode == StageMode.MODE_PVE_BATTLE || Config.mode == StageMode.MODE_PVP_BATTLE)
        {
            load_screen.on_open += check_hero_need_heal;
            if (Config.is_mobile && Config.mode == StageMode.MODE_PVP_BATTLE)
            {
                load_screen.on_open += check_rating_dialog;
            }
        }
        Config.mode = StageMode.MODE_BUILDER;
        Config.request_queue.add_queued_command("return_home");
    }

    private void check_level_up()
    {
        // Each of these handlers unsubscribes itself first so it fires once. Only the first
        // upgradable hero matters: if its tutorial bit is still zero, a task starts now or after
        // the current tutorial ends, and the loop stops at that hero either way.
        load_screen.on_open -= check_level_up;
        TutorialManager.on_tutorial_ended -= check_level_up;
        foreach (HeroItem hero in HeroesManager.user_heroes())
        {
            if (hero.CanUpgrade)
            {
                if ((Config.app_user.tutorial_flag & SharedConfig.tutorial_lvl_up_hero_flag) == 0)
                {
                    if (TutorialManager.tutorial_active)
                    {
                        TutorialManager.on_tutorial_ended += check_hero_lvlup_after_tutorial;
                    }
                    else
                    {
                        TutorialManager.start_single_task(new HeroLvlUpTask(hero));
                    }
                }
                break;
            }
        }
    }

    private void check_hero_lvlup_after_tutorial()
    {
        // Deferred entry that unhooks itself and repeats the level-up check once the tutorial has
        // ended.
        TutorialManager.on_tutorial_ended -= check_hero_lvlup_after_tutorial;
        check_level_up();
    }

    private void check_hero_need_heal()
    {
        load_screen.on_open -= check_hero_need_heal;
        // Healing comes before levelling: if heroes need healing and the heal bit is zero, the
        // heal task starts after 1 s and check_level_up follows when it ends; otherwise the
        // level-up check runs now.
        if (HeroesManager.heroes_need_heal() && (Config.app_user.tutorial_flag & SharedConfig.tutorial_heal_hero_flag) == 0)
        {
            Invoke("start_hero_heal_task", 1f);
        }
        else
        {
            check_level_up();
        }
    }

    private void check_rating_dialog()
    {
        // One-shot rating prompt, unhooked before the check runs.
        load_screen.on_open -= check_rating_dialog;
        RateGameDialog.check_and_show();
    }

    private void start_hero_heal_task()
    {
        TutorialManager.start_single_task(new HeroHealTask());
        // check_level_up is chained to the end of the heal task.
        TutorialManager.on_tutorial_ended += check_level_up;
    }

    public void fake_pvp()
    {
        // The search cost is indexed by HQ level minus one, so HQ 1 uses search_costs[0]. With
        // enough money the attack state resets, preview mode is set and the request is queued
        // after 1 s. Otherwise the shortfall is shown: a cost of 500 with money 320 gives 180.
        int search_cost = (int)SharedConfig.search_costs[(int)Config.app_user.hq_level - 1];
        if ((long)Config.app_user.money >= search_cost)
        {
            AttackManager.Instance.reset_attack();
            Config.gui_manager.attack_units_panel.clear_inventory();
            Config.mode = StageMode.MODE_PVP_PREVIEW;
            Invoke("process_fake_pvp", 1f);
            Config.gui_manager.attack_units_panel.Reposition();
            Config.scene.load_screen.close();
        }
        else
        {
            Hashtable data = new Hashtable();
            data.Add("money", search_cost - (long)Config.app_user.money);
            GenericBaseDialog<NoMoneyDialog>.show_dialog(data);
        }
    }

    private void process_fake_pvp()
    {
        Config.request_queue.add_queued_command("get_fake_pvp_user");
    }

    public void random_user()
    {
        // Same cost check and flow as fake_pvp, but it queues get_random_user instead.
        int search_cost = (int)SharedConfig.search_costs[(int)Config.app_user.hq_level - 1];
        if ((long)Config.app_user.money >= search_cost)
        {
            AttackManager.Instance.reset_attack();
            Config.gui_manager.attack_units_panel.clear_inventory();
            Config.mode = StageMode.MODE_PVP_PREVIEW;
            Invoke("process_random_user", 1f);
            Config.gui_manager.attack_units_panel.Reposition();
            Config.scene.load_screen.close();
        }
        else
        {
            Hashtable data = new Hashtable();
            data.Add("money", search_cost - (long)Config.app_user.money);
            GenericBaseDialog<NoMoneyDialog>.show_dialog(data);
        }
    }

    public void attack_user(string id)
    {
        // Only dev builds can attack a chosen user id; the id is stored and the request is queued
        // after 1 s.
        if (Config.is_dev == false)
        {
            return;
        }
        Config.gui_manager.attack_units_panel.clear_inventory();
        Config.scene.load_screen.close();
        _user_to_view = id;
        Invoke("process_attack_user", 1f);
    }

    private void process_attack_user()
    {
        
        
        // Preview mode is set after the attack_user request is queued.
        Config.request_queue.add_queued_command("attack_user",
               new Hashtable()
                        {
                            { "attack_user_id" , _user_to_view}
                        });
        Config.mode = StageMode.MODE_PVP_PREVIEW;
    }

    public void view_user(string id)
    {
        // The id is stored for process_view_user, which runs 1 s later.
        Config.scene.load_screen.close();
        _user_to_view = id;
        Invoke("process_view_user", 1f);
    }

    private void process_view_user()
    {
        // The view mode and the is_friend flag depend on whether the id is in the app friends
        // list.
        bool is_friend = FriendsAppList.issetFriendById(_user_to_view);
        
        
        Config.gui_manager.attack_units_panel.view_user_mode();
        Config.request_queue.add_queued_command("view_user",
                    new Hashtable()
                        {
                            { "view_user_id" , _user_to_view},
                            { "is_friend" , is_friend},
                        });
        Config.mode = (is_friend ? StageMode.MODE_FRIEND_VIEW : StageMode.MODE_USER_VIEW);
    }

    public void load_pve_user(int level_id)
    {
        // Sets PvE preview and queues get_pve_user at once, without the 1 s delay the other entry
        // points use.
        Config.mode = StageMode.MODE_PVE_PREVIEW;

        Config.request_queue.add_queued_command("get_pve_user",
                            new Hashtable()
                            {
                                { "level_id" , level_id},
                            });

        Config.gui_manager.attack_units_panel.Reposition();
    }

    private void process_random_user()
    {
        
        Config.request_queue.add_queued_command("get_random_user");
    }

    private void open_load_screen()
    {
        // Skips opening when the load screen is handled manually or the reference is missing.
        if (!IsManualOpenLoadScreen && load_screen)
        {
            load_screen.open();
        }
    }

    private void close_load_screen()
    {
        if (!IsManualOpenLoadScreen)
        {
            load_screen.close();
        }
    }

    public bool check_user_attack_units()
    {
        // True when any non-support unit is available or a hero is ready to attack. With 5 units
        // of which 5 are support the count is 0, so the result depends on the heroes.
        if (ItemsManager.units_count() - ItemsManager.support_units_count <= 0
            && !HeroesManager.heroes_ready_to_attack())
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    public bool IsManualOpenLoadScreen
    {
        get;
        set;
    }

    public IEnumerator track_user_in_game()
    {
        // After a 1 s wait, reports the current after-tutorial minute every 60 s for as long as
        // is_after_tutorial_time holds.
        yield return new WaitForSeconds(1f);
        while (TutorialManager.is_after_tutorial_time)
        {
            StatisticsManager.track_in_game_at_minute(TutorialManager.after_tutorial_minute);
            yield return new WaitForSeconds(60f);
        }
    }

    public override void restart_game()
    {
        // Marks the scene disconnected and resets the managers and seed before the base restart.
        is_connected = false;
        reset_managers();
        Config.reward_manager.seed = 0;
        Debug.Log("restart");
        base.restart_game();
    }

    public void new_account()
    {
        // Clears the stored building data, user id and auth key, then restarts, so the next login
        // has no saved credentials.
        SettingsManager.buildings_update_data = "";
        SettingsManager.user_id = "";
        SettingsManager.auth_key = "";
        restart_game();
    }

    private void version_error()
    {
        // Mobile shows an alert that cannot be closed, whose button leads to update_game_mobile.
        // Other platforms show one with neither ok nor close, which leaves no way past it.
        if (Config.is_mobile)
        {
            Hashtable data = new Hashtable();
            data.Add("title", LanguageManager.get_key("game_updated_title"));
            data.Add("text", LanguageManager.get_key("game_updated_text_mobile"));
            data.Add("on_ok", new SimpleDelegate(update_game_mobile));
            data.Add("ok_label", LanguageManager.get_key("game_updated_button_mobile"));
            data.Add("no_close", true);
            GenericBaseDialog<AlertDialog>.show_dialog(data);
        }
        else
        {
            Hashtable data = new Hashtable();
            data.Add("title", LanguageManager.get_key("game_updated_title"));
            data.Add("text", LanguageManager.get_key("game_updated_text"));
            data.Add("no_ok", true);
            data.Add("no_close", true);
            GenericBaseDialog<AlertDialog>.show_dialog(data);
        }
    }

    private void update_game_mobile()
    {
        // Disconnects, shows the version dialog again so it stays up, then opens the app URL.
        disconnect();
        version_error();
        Application.OpenURL(SharedConfig.app_url);
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // Resuming resets the drift-check baseline, so the paused interval does not count as clock
        // divergence. On connected mobile builds without disable_restart, pausing stores the
        // server time and resuming checks it 0.1 s later.
        if (!pauseStatus)
        {
            olddt3 = System.DateTime.UtcNow;
            oldTick3 = Environment.TickCount;
        }
        if (!Config.is_mobile || !Config.is_connected)
        {
            return;
        }
        if (Config.scene.disable_restart)
        {
            return;
        }
        if (!pauseStatus)
        {
            Invoke("check_game_after_pause", 0.1f);
        }
        else
        {
            _sleep_timer = (int)server_time;
        }
    }

    private void check_game_after_pause()
    {

        if (Config.scene.disable_restart)
        {
            return;
        }
        if (TutorialManager.tutorial_active)
        {
            return;
        }
        // Restarts when the server clock moved more than sleep_delay seconds between the pause and
        // this check. The clock includes the paused span only once a FixedUpdate has run since the
        // resume. Example: paused at 1000, now 1700, sleep_delay 600 restarts.
        if (Mathf.Abs((int)server_time - _sleep_timer) > SharedConfig.sleep_delay)
        {
            restart_game();
        }
    }


    public void OnDestroy()
    {
        // Clears the static scene reference and all on_response handlers.
        Config.scene = null;
        on_response = null;
    }
    public void received_memory_warning(string error)
    {
        // Clears the ResourcesManager caches, inactive draw calls and unused assets; the error
        // text is not used.
        Debug.Log("Clearing resources and unloading unused assets");
        ResourcesManager.clear_all();
        UIDrawCall.ReleaseInactive();
        Resources.UnloadUnusedAssets();
    }
}
