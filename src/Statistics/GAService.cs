/*
 * Reports gameplay moments to the GA plugin, mostly as design events whose ids are colon-separated
 * paths, and reports payments as a business event. Init sets the game keys, the API key, the build
 * string and the viewer id as the custom user id. Most tracking methods go through custom_event,
 * which joins a department path with an optional event name. Numbers inside ids are bucketed or
 * zero-padded: rating cohorts, five-level ranges, padded levels, memory size and screen diagonal.
 * This way one id stands for a whole group of players or devices.
 */
using System;
using Utility;

using UnityEngine;


namespace Statistics {
  public class GAService : StatisticalService<GAService> {
    public static bool is_enabled {
      get { return (bool)SharedConfig.statistic_ga["enabled"]; }
    }
    public GAService() {}

    public override void Init() {
      base.Init();
      string gameKey    = (string)SharedConfig.statistic_ga["game_key"];
      string secretkey  = (string)SharedConfig.statistic_ga["secret_key"];
      string api_key    = (string)SharedConfig.statistic_ga["api_key"];
      GA.SettingsGA.SetKeys(gameKey, secretkey);
      GA.SettingsGA.ApiKey = api_key;
      GA.SettingsGA.Build = SharedConfig.version.ToString();
      GA.SettingsGA.CustomUserID = true;
      // Custom user ids are enabled before the viewer id is assigned as the user id.
      GA.SettingsGA.SetCustomUserID(Config.viewer_id);
    }
    public bool enable_debug {
      // One value switches both the debug mode and per-event debug logging.
      set { GA.SettingsGA.DebugMode = GA.SettingsGA.DebugAddEvent = value; }
    }
    public void invite_event(string[] user_ids) {
      // The event value is the number of friends invited in this call.
      GA.API.Design.NewEvent("Friend Invite:Invite", (float)user_ids.Length);
    }
    public void update_ab_version() {
      // Appends the upper-cased A/B group to the version, so a version text of "12" with group "b"
      // gives build "12B".
      GA.SettingsGA.Build = SharedConfig.version.ToString() + Config.app_user.ab_group.ToUpper();
    }

    public void on_launch() {
      if (!string.IsNullOrEmpty(socialapi.DORDAVIOSocApi.api.ad))
        GA.API.Design.NewEvent("Tutorial:Step 00 Banner Clicked");

      if (Config.first_run && !string.IsNullOrEmpty(socialapi.DORDAVIOSocApi.api.unique_invite_tag))
        GA.API.Design.NewEvent("Friend Invite:Response", 1);

      socialapi.SocApiUser socApiUser = socialapi.DORDAVIOSocApi.socApiUser;
      if (socApiUser != null)
        track_user_by_gender_and_age(get_user_sex(socApiUser),
                                     socApiUser.age);
      else
        track_user_by_gender_and_age(GENDER_UNKNOWN, 0); // Unknown
    }
    public void track_user_by_gender_and_age(string gender, int age) {
      GA.API.Design.NewEvent("User:" + gender + ":Age:" + get_user_age_chohort(age));
    }
    public void track_user_transaction_by_gender_and_age(string gender, int age, float value) {
      GA.API.Design.NewEvent("Transaction:" + gender + ":Age:" + get_user_age_chohort(age), value);
    }

    public void track_payment(string key, string item_id, float real, int virt) {
      // The rate is cast directly, so the config entry must exist and hold a float.
      float conversion_rate = (float)SharedConfig.statistic_ga["conversion_rate"];
      int cost = Mathf.FloorToInt(real * conversion_rate);
      // The business event uses the floored converted cost. The level events below use the
      // unconverted real amount.
      GA.API.Business.NewEvent(key, "USD", cost);

      socialapi.SocApiUser socApiUser = socialapi.DORDAVIOSocApi.socApiUser;
      if (socApiUser != null)
        track_user_transaction_by_gender_and_age(get_user_sex(socApiUser),
                                                 socApiUser.age,
                                                 cost);
      else
        track_user_transaction_by_gender_and_age(GENDER_UNKNOWN, 0, cost);

      custom_event(get_number_string((int)Config.app_user.level, 3), "Transactions By Player Level:Transactions by Level", real);
      custom_event(get_number_string((int)Config.app_user.hq_level, 2), "Transactions By Player Level:Transactions by HQ Level", real);

      // Counts the paying user once per level and once per day. The event fires when the level
      // differs from last_transaction_level, or when the last payment falls on an earlier
      // 86400-second day than the current server time.
      if (Config.app_user.last_transaction_level != (int)Config.app_user.level
          || Config.app_user.last_payment_time / 86400 < Config.scene.server_time / 86400)
        custom_event(get_number_string((int)Config.app_user.level, 3), "Transactions By Player Level:Number Of Users");
    }

    public void custom_event(string event_name, string department, float value) {
      // The name is joined after a colon only when non-empty: ("Stars 3", "PVP Attacks") gives
      // "PVP Attacks:Stars 3", while ("", "PVP Attacks") gives just "PVP Attacks".
      GA.API.Design.NewEvent(department + (string.IsNullOrEmpty(event_name)?string.Empty:":"+event_name), value);
    }
    public void custom_event(string event_name, string department) {
      GA.API.Design.NewEvent(department + (string.IsNullOrEmpty(event_name)?string.Empty:":"+event_name));
    }
    public void track_user_selected_skill(Baseclass unit, int skill_index, int skills_available) {
      string department = "Selected Skill:Of " + skills_available + ":" + unit.get_new_class_instance().GetType().Name;
      // The skill index is reported 1-based, so index 0 is sent as "1".
      custom_event((skill_index+1).ToString(), department);
    }

    public void track_user_pvp_battle() {
      string event_category = string.Empty;
      // Only battles with pvp_battles_number from 1 to 4 are bucketed, and they appear as "PVP 2"
      // to "PVP 5".
      if (Config.app_user.pvp_battles_number > 0 && Config.app_user.pvp_battles_number < 5) { // On first battle do not count
        // Buckets destruction in quarters. 30 percent gives ceil(1.2) = 2, which is "26-50%", and
        // 0 falls in "0-25%". A value over 100 gives 5, which matches no case, so the event goes
        // out with an empty name.
        byte group = (byte)Mathf.CeilToInt(DestructionManager.percents/25f);
        switch (group) {
          case 0:
          case 1: event_category = "0-25%"; break;
          case 2: event_category = "26-50%"; break;
          case 3: event_category = "51-75%"; break;
          case 4: event_category = "76-100%"; break;
        }
        custom_event(event_category, "PVP Attacks:PVP " + (Config.app_user.pvp_battles_number + 1));
      }
      // This event is sent for every attack, bots included, grouped by the attacker's HQ level.
      event_category = Config.current_user.is_fake_user ? "Bot Attacked" : "User Attacked";
      custom_event(event_category, "Attacks:HQ Level " + Config.app_user.hq_level);

      if (!Config.current_user.is_fake_user) {
        if (!Config.app_user.has_clan || Config.app_user.ClanUser.ClanName != "TOTENKOPF")//атаку на команду не учитываем
          custom_event("HQ Level " + Config.app_user.hq_level, "PVP Attacks:By HQ Level", DestructionManager.percents);
      }

      custom_event("Attacker HQ Level " + Config.app_user.hq_level, "PVP Attacks:Resources:Stolen", AttackManager.Instance.stolen_loot);
      custom_event("Stars " + DestructionManager.stars,
                   "PVP Attacks:By Attacker HQ Level:HQ Level " + Config.app_user.hq_level + ":Defender HQ Level " + Config.current_user.hq_level,
                   1f);
      custom_event("Percents",
                   "PVP Attacks:By Attacker HQ Level:HQ Level " + Config.app_user.hq_level + ":Defender HQ Level " + Config.current_user.hq_level,
                   DestructionManager.percents);
                   
      // Uses the same 200-wide rating cohorts as the DeltaDNA pvpAttack event, for example rating
      // 450 gives "401-600".
      int chohort_number = ((int)Config.app_user.rating - 1) / 200;
      string user_rating_chohort = (200*chohort_number+1) + "-" + (200*(chohort_number+1));
      custom_event(user_rating_chohort, "PVP Attacks:By Rating Chohorts");
    }

    /// <summary>
    /// Posts one spice income amount under three paths: by source type, by padded HQ level, and by
    /// five-level player range.
    /// </summary>
    public override void track_spice_income(string event_name, string department, float value) {
      custom_event(event_name, "Spice Income:" + department, value);
      // Pads single-digit HQ levels, so 7 becomes "07".
      string level_string    = (int)Config.app_user.hq_level < 10 ? "0" + Config.app_user.hq_level : Config.app_user.hq_level.ToString();
      custom_event(event_name, "Spice Income By HQ:HQ Level " + level_string + ":" + department, value);

      // Finds the five-level range for the player level. Level 12 gives (11)/5*5+1 = 11, so the
      // range is "Level 11-15". Level 3 gives "01-05".
      int scope_start = ((int)Config.app_user.level-1)/5*5 + 1;
      int scope_end   = scope_start + 4;
      string scope_start_str = scope_start<10 ? "0" + scope_start : scope_start.ToString();
      string scope_end_str = scope_end<10 ? "0" + scope_end : scope_end.ToString();
      custom_event(event_name, "Spice Income By Level:Level " + scope_start_str + "-" + scope_end_str + ":" + department, value);
    }

    public void track_quest_completed(QuestBase quest) {
      custom_event(quest.base_class.get_param<string>("_item_name") + ":completed", "Quest");

      if (TutorialManager.is_after_tutorial_time && quest.IsQuest)
        custom_event("Completed " + quest.base_class.get_param<string>("_item_name"), "Time Events:Minute " + TutorialManager.after_tutorial_minute, 1f);
      
      var drop = Config.reward_manager.get_drop("complete", quest.base_class.rewards);
      if (drop.ContainsKey("gold")) {
        float value = float.Parse(drop["gold"].ToString());
        custom_event(quest.base_class.get_param<string>("_item_name"), "Spice Income:" + (quest.IsAchievement ? "Achievements" : "Quests"), value);
      }
    }
    
    private string get_number_string(int number, int max_length) {
      string str_number = number.ToString();
      int str_length = str_number.Length;
      string zeros = string.Empty;
      // Left-pads with zeros up to max_length: (7, 3) gives "007". A number that is already that
      // long or longer is returned unchanged.
      for(;str_length<max_length; str_length++)
        zeros += '0';
      return zeros + str_number;
    }
    public void track_tutorial_completion_by_device(string event_name) {
      // Rounds memory up to a multiple of 256 MB, so 3000 becomes ceil(11.72) * 256 = 3072. A size
      // of 0 is reported with the GENDER_UNKNOWN label.
      int mem_size = Mathf.CeilToInt(SystemInfo.systemMemorySize / 256.0f) * 256;
      string mem_size_str = mem_size == 0 ? GENDER_UNKNOWN : mem_size.ToString();
      custom_event(event_name, "Tutorial Completion:By Memory Size:" + mem_size_str);

      float screen_diagonal = 0f;
      if (Screen.dpi != 0f) {
        // Computes the diagonal in inches from pixels and dpi, then rounds it to one decimal. For
        // example, 1920x1080 at 96 dpi gives 20 by 11.25 inches and a diagonal of 22.9.
        screen_diagonal = new Vector2(Screen.currentResolution.width/Screen.dpi, Screen.currentResolution.height/Screen.dpi).magnitude;
        screen_diagonal = Mathf.Round(screen_diagonal * 10f) / 10f;
      }
      string diagonal_size_str = null;
      // The diagonal stays 0 when dpi is unreported, and it is then labeled with GENDER_UNKNOWN.
      if (screen_diagonal == 0f) {
        diagonal_size_str = GENDER_UNKNOWN;
      } else {
        // Reports the whole-inch bucket with comma decimals, so 22.9 becomes "22,0-22,9".
        diagonal_size_str = Mathf.FloorToInt(screen_diagonal) + ",0-" + Mathf.FloorToInt(screen_diagonal) + ",9";
      }
      custom_event(event_name, "Tutorial Completion:By Screen Diagonal:" + diagonal_size_str);

      custom_event(event_name, "Tutorial Completion:By Resolution:" + Screen.currentResolution.width + "x" + Screen.currentResolution.height);
    }
  }
}
