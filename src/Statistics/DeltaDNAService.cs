/*
 * Sends game analytics events to the DeltaDNA SDK. Init configures the SDK from
 * SharedConfig.statistic_delta_dna and starts it with the social network user id. on_launch
 * registers the player and reports launch-time events. Each track_ method builds a
 * DeltaDNA.EventBuilder, mostly from Config.app_user fields, and fires it with TriggerEvent under
 * a fixed event name. Currency labels, the transaction type and platform names come from the
 * constants and the platforms map at the top of the class. Birth year and gender are added only
 * when a social user is present.
 */
using System.Collections.Generic;

using UnityEngine;


namespace Statistics {
  public class DeltaDNAService : StatisticalService<DeltaDNAService> {
    private const string TRANSACTION_TYPE_PURCHASE = "PURCHASE";
    private const string REAL_CURRENCY_USD = "USD";
    private const string VIRTUAL_CURRENCY_TYPE_PREMIUM = "PREMIUM";
    private const string VIRTUAL_CURRENCY_NAME_SPICE = "SPICE";
    private const string UNIQUE_TRACKING_TAG_NONE = "NONE";
    private const string PLATFORM_UNKNOWN = "UNKNOWN";
    private const string INVITE_TYPE_EMAIL = "EMAIL";
    /// <summary>
    /// Maps the running platform to the label sent with inviteSent. Both web players share WEB, and
    /// any platform not listed here becomes PLATFORM_UNKNOWN in invite_event.
    /// </summary>
    private readonly Dictionary<RuntimePlatform, string> platforms = new Dictionary<RuntimePlatform, string> {
      {RuntimePlatform.WindowsWebPlayer, "WEB"},
      {RuntimePlatform.OSXWebPlayer, "WEB"},
      {RuntimePlatform.Android, "ANDROID"},
      {RuntimePlatform.IPhonePlayer, "IOS"}
    };
    public static bool is_enabled {
      // Returns false when the config has no "enabled" key. When the key is present, its value is
      // cast straight to bool, so it must be stored as a boolean.
      get { return SharedConfig.statistic_delta_dna.ContainsKey("enabled") && (bool)SharedConfig.statistic_delta_dna["enabled"];}
    }
    public DeltaDNAService() {}

    public bool enable_debug {
      // Write-only switch that sets the SDK's DebugMode directly.
      set { DeltaDNA.SDK.Instance.Settings.DebugMode = value; }
    }
    private float conversion_rate {
      get {
        // Reads the value through ToString and float.Parse, so any stored value whose text is a
        // number works. When the key is absent it returns 1, which leaves amounts unchanged.
        return SharedConfig.statistic_delta_dna.ContainsKey("conversion_rate") ? float.Parse(SharedConfig.statistic_delta_dna["conversion_rate"].ToString()) : 1f;
      }
    }
    public override void Init() {
      base.Init();
      string api_key    = SharedConfig.statistic_delta_dna["api_key"] as string;
      string engage_url = SharedConfig.statistic_delta_dna["engage_url"] as string;
      string collect_url= SharedConfig.statistic_delta_dna["collect_url"] as string;

      // The SDK's own first-run newPlayer event is turned off; on_launch sends newPlayer itself,
      // with level, A/B group and social data.
      DeltaDNA.SDK.Instance.Settings.OnFirstRunSendNewPlayerEvent = false;
      DeltaDNA.SDK.Instance.ClientVersion = SharedConfig.version.ToString();
      // Queued events are uploaded in the background every 10 seconds.
      DeltaDNA.SDK.Instance.Settings.BackgroundEventUploadRepeatRateSeconds = 10;
      // The settings and ClientVersion are assigned before Init. The player is identified by the
      // social network user id, which is the same id on_launch compares against.
      DeltaDNA.SDK.Instance.Init(api_key, collect_url, engage_url, socialapi.DORDAVIOSocApi.network_user_id);
    }
    public void track_payment(string key, string item_id, float real, int virt) {
      // Converts the real price and floors it: real 4.99 at a rate of 30 gives 149.7, which
      // becomes cost 149 in the productsSpent USD entry.
      int cost = Mathf.FloorToInt(real * conversion_rate);

      DeltaDNA.EventBuilder event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("transactionName", key)
        .AddParam("productID", item_id.ToString())
        .AddParam("transactionType", TRANSACTION_TYPE_PURCHASE)
        .AddParam(
          "productsSpent",
          new DeltaDNA.ProductBuilder().AddRealCurrency(REAL_CURRENCY_USD,  cost)
        )
        .AddParam(
          "productsReceived",
          new DeltaDNA.ProductBuilder().AddVirtualCurrency(VIRTUAL_CURRENCY_NAME_SPICE, VIRTUAL_CURRENCY_TYPE_PREMIUM, virt)
        )
        .AddParam("userLevel",  (int)Config.app_user.level)
        .AddParam("hqLevel",    (int)Config.app_user.hq_level);

      if (socialapi.DORDAVIOSocApi.socApiUser != null) {
        // The birth year is parsed with int.Parse here. on_launch uses TryParse instead, so here a
        // non-numeric birth year throws before the event is sent.
        event_arguments.AddParam("birthYear", int.Parse(socialapi.DORDAVIOSocApi.socApiUser.birthYear()));

        string user_sex = get_user_sex(socialapi.DORDAVIOSocApi.socApiUser);
        // Gender is left out of the event entirely when get_user_sex returns GENDER_UNKNOWN.
        if (user_sex != GENDER_UNKNOWN)
          event_arguments.AddParam("gender", user_sex);
      }

      DeltaDNA.SDK.Instance.TriggerEvent("transaction", event_arguments);
    }
    public void on_launch() {
      // Nothing is reported until the app user has an id.
      if (string.IsNullOrEmpty(Config.app_user.user_id))
        return;

      // Registers the player when the SDK's stored UserID differs from the current social network
      // id, or on the SDK's first run. A user switch therefore re-sends newPlayer under the new
      // id.
      if (DeltaDNA.SDK.Instance.UserID != socialapi.DORDAVIOSocApi.network_user_id || DeltaDNA.SDK.Instance.IsFirstRun) {
        DeltaDNA.SDK.Instance.UserID = socialapi.DORDAVIOSocApi.network_user_id;

        var event_arguments = new DeltaDNA.EventBuilder()
          .AddParam("userLevel", (int)Config.app_user.level)
          .AddParam("abGroup",   Config.app_user.ab_group);
        // Birth year goes through TryParse, so a missing or non-numeric year just omits the
        // parameter.
        var soc_user = socialapi.DORDAVIOSocApi.socApiUser;
        if (soc_user != null) {
          int birth_year;
          if (int.TryParse(soc_user.birthYear(), out birth_year))
            event_arguments.AddParam("birthYear", birth_year);
          string user_sex = get_user_sex(soc_user);
          if (user_sex != GENDER_UNKNOWN)
            event_arguments.AddParam("gender", user_sex);
        }
        DeltaDNA.SDK.Instance.TriggerEvent("newPlayer", event_arguments);

        // Clearing IsFirstRun means later launches by the same user skip this block.
        DeltaDNA.SDK.Instance.IsFirstRun = false;
      }

      // A non-empty ad value counts as a banner click, recorded as the tutorial step "00 Banner
      // Clicked".
      if (!string.IsNullOrEmpty(socialapi.DORDAVIOSocApi.api.ad))
        track_tutorial_step("00 Banner Clicked");

      // An invite response is sent, with no parameters, only on the app's first run and only when
      // an invite tag came with the launch.
      if (Config.first_run && !string.IsNullOrEmpty(socialapi.DORDAVIOSocApi.api.unique_invite_tag))
        DeltaDNA.SDK.Instance.TriggerEvent("inviteResponse");
    }

    public void invite_event(string[] user_ids) {
      string platform = platforms.ContainsKey(Application.platform) ? platforms[Application.platform] : PLATFORM_UNKNOWN;
      var recipient_list = new List<Dictionary<string, object>>();
      // Builds one {"recipientID": id} dictionary per invited id. An empty array sends inviteSent
      // with an empty recipients list.
      for(int i=0; i<user_ids.Length; i++)
        recipient_list.Add(new Dictionary<string, object>(){{"recipientID", user_ids[i]}});

      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("recipients",      recipient_list)
        .AddParam("uniqueTracking",  UNIQUE_TRACKING_TAG_NONE)
        .AddParam("platform",        platform)
        .AddParam("inviteType",      INVITE_TYPE_EMAIL);
      DeltaDNA.SDK.Instance.TriggerEvent("inviteSent", event_arguments);
    }
    public void track_user_selected_skill(Baseclass unit, int skill_index, int skills_available) {
      var event_arguments = new DeltaDNA.EventBuilder()
              .AddParam("numberOfAvailableUnitSkills", skills_available)
              .AddParam("unitName",                    unit.get_new_class_instance().GetType().Name)
              .AddParam("selectedSkillIndex",          skill_index);
      DeltaDNA.SDK.Instance.TriggerEvent("unitSkillSelected", event_arguments);
    }

    /// <summary>
    /// Posts a single spiceIncome event with the amount truncated to int, for example 12.9 becomes
    /// 12.
    /// </summary>
    public override void track_spice_income(string source_name, string source_type, float value) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("spiceIncomeSourceType", source_type)
        .AddParam("spiceIncomeSourceName", source_name)
        .AddParam("hqLevel",               (int)Config.app_user.hq_level)
        .AddParam("userLevel",             (int)Config.app_user.level)
        .AddParam("virtualCurrencyAmount", (int)value)
        .AddParam("virtualCurrencyType",   VIRTUAL_CURRENCY_TYPE_PREMIUM)
        .AddParam("virtualCurrencyName",   VIRTUAL_CURRENCY_NAME_SPICE);
      DeltaDNA.SDK.Instance.TriggerEvent("spiceIncome", event_arguments);
    }
    public void track_user_pvp_battle() {
      if (Config.current_user.is_fake_user)
        return; // отслеживание атаки на ботов убрали по просьбе аналита

      if (Config.app_user.has_clan && Config.app_user.ClanUser.ClanName == "TOTENKOPF")
        return;//атаку на команду не учитываем

      // Groups the rating into 200-wide cohorts. Rating 450 gives (449)/200 = 2, so the cohort is
      // "401-600". Rating 200 falls in "1-200" and rating 201 in "201-400". Rating 0 also lands in
      // "1-200", because C# integer division truncates -1/200 to 0.
      int chohort_number = ((int)Config.app_user.rating - 1) / 200;
      string user_rating_chohort = (200*chohort_number+1) + "-" + (200*(chohort_number+1));
      
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("hqLevel", (int)Config.app_user.hq_level)
        .AddParam("userLevel", (int)Config.app_user.level)
        .AddParam("pvpAttackNumber", Config.app_user.pvp_battles_number+1)
        .AddParam("isBotAttack", Config.current_user.is_fake_user)
        .AddParam("attackDestructionPercents", DestructionManager.percents)
        .AddParam("essenceStolen", AttackManager.Instance.stolen_loot)
        .AddParam("essenceSpent", 0) //unknown, just need to add
        .AddParam("defenderHqLevel", (int)Config.current_user.hq_level)
        .AddParam("battleStars", DestructionManager.stars)
        .AddParam("userRatingChohort", user_rating_chohort);
      DeltaDNA.SDK.Instance.TriggerEvent("pvpAttack", event_arguments);
    }
    /// <summary>
    /// Sends up to three events in order: questCompleted always, timeAction for quests finished
    /// after the tutorial window, and spiceIncome when the quest's completion drop contains gold.
    /// </summary>
    public void track_quest_completed(QuestBase quest) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("isAchievement", quest.IsAchievement)
        .AddParam("questName", quest.base_class.get_param<string>("_item_name"));
      DeltaDNA.SDK.Instance.TriggerEvent("questCompleted", event_arguments);

      if (TutorialManager.is_after_tutorial_time && quest.IsQuest)
        track_time_event("Completed " + quest.base_class.get_param<string>("_item_name"), TutorialManager.after_tutorial_minute);

      var drop = Config.reward_manager.get_drop("complete", quest.base_class.rewards);
      if (drop.ContainsKey("gold")) {
        // The gold amount is read through ToString and float.Parse, then passed on to
        // track_spice_income with "Achievements" or "Quests" as the source type.
        float value = float.Parse(drop["gold"].ToString());
        track_spice_income(quest.base_class.get_param<string>("_item_name"), quest.IsAchievement ? "Achievements" : "Quests", value);
      }
    }
    /// <summary>
    /// value defaults to 1, so callers that only mark that an action happened can omit it.
    /// </summary>
    public void track_time_event(string event_name, int minute, int value = 1) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("minutesSinceTutorial", minute)
        .AddParam("afterTutorialAction", event_name)
        .AddParam("afterTutorialActionValue", value);
      DeltaDNA.SDK.Instance.TriggerEvent("timeAction", event_arguments);
    }
    public void track_finished_building(string building_name, int rating) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("finishedBuildingName",       building_name)
        .AddParam("finishedBuildingWithRating", rating);
      DeltaDNA.SDK.Instance.TriggerEvent("finishedBuilding", event_arguments);
    }
    public void track_gift_send(string gift_name) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("giftName",       gift_name);
      DeltaDNA.SDK.Instance.TriggerEvent("friendGift", event_arguments);
    }
    public void track_tutorial_step(string step_name) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("tutorialStepName", step_name);
      DeltaDNA.SDK.Instance.TriggerEvent("tutorialStep", event_arguments);
    }
    public void track_tutorial_finished(int time) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("tutorialFinishTime", time);
      DeltaDNA.SDK.Instance.TriggerEvent("tutorialFinished", event_arguments);
    }
    public void track_use_gold(string event_name, string action_target, int gold_cost) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("userLevel", (int) Config.app_user.level)
        .AddParam("action", event_name)
        .AddParam("virtualCurrencyType", VIRTUAL_CURRENCY_TYPE_PREMIUM)
        .AddParam("virtualCurrencyName", VIRTUAL_CURRENCY_NAME_SPICE)
        .AddParam("virtualCurrencyAmount", gold_cost);
      // actionTarget is added only when it is non-empty.
      if (!string.IsNullOrEmpty(action_target))
        event_arguments.AddParam("actionTarget", action_target);

      DeltaDNA.SDK.Instance.TriggerEvent("useGold", event_arguments);
    }
    public void track_training_attack(int gold_spent) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("userLevel", (int)Config.app_user.level);
      // The three chained AddParam calls form one statement under the if, so a free training
      // attack (gold_spent of 0 or less) carries no currency fields at all.
      if (gold_spent > 0)
        event_arguments.AddParam("virtualCurrencyType", VIRTUAL_CURRENCY_TYPE_PREMIUM)
                       .AddParam("virtualCurrencyName", VIRTUAL_CURRENCY_NAME_SPICE)
                       .AddParam("virtualCurrencyAmount", gold_spent);
        
      DeltaDNA.SDK.Instance.TriggerEvent("trainingAttack", event_arguments);
    }
    public void track_unit_produced(Baseclass unit) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("unitLevel", UpgradesManager.get_unit_level(unit))
        .AddParam("unitName", unit.item_name)
        .AddParam("hqLevel",  (int)Config.app_user.hq_level)
        .AddParam("userLevel",(int)Config.app_user.level);
      
      DeltaDNA.SDK.Instance.TriggerEvent("unitProduced", event_arguments);
    }
    public void track_pve_attack(int level_id) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("pveMissionID", level_id)
        .AddParam("hqLevel",  (int)Config.app_user.hq_level)
        .AddParam("userLevel",(int)Config.app_user.level);

      DeltaDNA.SDK.Instance.TriggerEvent("pveAttack", event_arguments);
    }
    public void track_hero_create(Baseclass hero) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("unitName", hero.item_name)
        .AddParam("userLevel", (int)Config.app_user.level);
      
      DeltaDNA.SDK.Instance.TriggerEvent("heroCreated", event_arguments);
    }
    public void track_inventory_action(string action) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("action", action);

      DeltaDNA.SDK.Instance.TriggerEvent("inventoryAction", event_arguments);
    }
    public void track_hero_level_up(HeroItem hero) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("unitName", hero.BaseClass.item_name)
        .AddParam("unitLevel", hero.Level);

      DeltaDNA.SDK.Instance.TriggerEvent("heroLevelUp", event_arguments);
    }
    public void track_hero_power_up(HeroItem hero, bool is_forced) {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("unitName", hero.BaseClass.item_name)
        .AddParam("heroPowerUpLevel", hero.PowerUp)
        .AddParam("isHeroPowerUpForced", is_forced);

      DeltaDNA.SDK.Instance.TriggerEvent("heroPowerUp", event_arguments);
    }

    public void track_tutorial_started() {
      var event_arguments = new DeltaDNA.EventBuilder()
        .AddParam("isFirstRun", Config.first_run);

      DeltaDNA.SDK.Instance.TriggerEvent("tutorialStarted", event_arguments);
    }
  }
}
