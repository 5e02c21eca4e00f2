/*
 * Builds a single set of static tables shared with the server when the class is first used:
 * endpoint strings, field sizes, timings in seconds, progress thresholds, prices, rewards, shop
 * packs, events, tournaments and statistics settings. Most reward entries come from the private
 * helpers at the end. h turns a flat key, value list into a Hashtable. item and act wrap items
 * into a RewardAction, and reward puts one such action under a single key of a RewardData. Every
 * endpoint except chat derives from game_server, which server_base reads from the environment and
 * ends with a slash. All the public fields are writable, so any code can change a value after
 * startup.
 */
using System;
using System.Collections;

/// <summary>
/// The game settings shared with the server: endpoints, field size, timings, prices, rewards and
/// the statistics services. The endpoints can be pointed elsewhere through the environment
/// variables GAME_SERVER_URL, CHAT_SERVER and GAME_SOCIAL_NETWORK, and the gold sale's times set
/// through GAME_GOLDS_ACTION_START and GAME_GOLDS_ACTION_END.
/// </summary>
public static class SharedConfig
{
    // ---- endpoints ----
    private static readonly string game_server = server_base();

    /// <summary>
    /// Reads game_server, so game_server must stay declared above this line. Static initializers
    /// run top to bottom, and a field declared later would still be null here, leaving each
    /// concatenation below with just its suffix, such as "static/".
    /// </summary>
    public static string[] servers = { game_server };
    /// <summary>
    /// Unlike the game server, this is a bare host:port taken from CHAT_SERVER as it is, with no
    /// slash added. An empty variable counts as unset.
    /// </summary>
    public static string[] chat_servers = { env("CHAT_SERVER", "127.0.0.1:8086") };
    /// <summary>
    /// server_base has already added any missing trailing slash to GAME_SERVER_URL, so this reads
    /// &lt;base&gt;/static/. replay_url, the platform URLs and the stats server below are built the
    /// same way.
    /// </summary>
    public static string[] static_servers = { game_server + "static/" };
    public static string replay_url = game_server + "replays/";
    public static string social_network = env("GAME_SOCIAL_NETWORK", "no");
    public static int version = 1;
    public static int replay_version = 1;
    public static bool replays = true;
    public static bool development = false;
    public static string bundle_version = "1.0.0";
    public static string bundle_id = "com.game.rts";
    public static string product_name = "Rts";
    public static string app_url = game_server;
    public static string android_game_url = game_server + "android";
    public static string ios_game_url = game_server + "ios";
    public static string faq_url = game_server + "faq";
    public static string group_url = game_server + "group";
    public static string support_url = game_server + "support";
    public static string support_email = "support@localhost";
    public static int group_id = 1;
    public static string[] google_cloud_msg_id = { "0" };
    public static string ok_app_id = "0";
    public static string ok_app_key = string.Empty;
    public static string ok_app_secret = string.Empty;
    /// <summary>
    /// 30 days in seconds: 30 * 86400 = 2,592,000.
    /// </summary>
    public static int ok_access_token_expiration_time = 30 * 86400;
    public static string[] avaliable_language = { "ru" };
    public static float connection_time_out = 30f;

    // ---- field ----
    public static int field_width = 44;
    public static int field_height = 44;
    public static int field_padding = 4;
    public static int field_build_zone_x = 6;
    public static int field_build_zone_y = 6;
    public static int field_build_zone_width = 32;
    public static int field_build_zone_height = 32;
    public static int field_unit_cells = 4;
    public static int drag_radius_mob = 1;
    public static float gui_scale_top = 1f;
    public static string[] priorities = { "any", "turret", "wall", "unit", "mul", "resources" };
    public static int worker_id = 131;
    // The field classes that carry a spawn "_chance" (PropsManager.create_prop rolls against it).
    public static string[] props = { "BoletusA", "BoletusB", "Bush", "Crag", "Flower" };
    /// <summary>
    /// 4 * 3600 = 14,400 seconds. The spruce interval below is a full day, 86,400 seconds.
    /// </summary>
    public static int props_interval = 4 * 3600;
    public static int props_max_count = 10;
    public static string ny_spruce_class = "NySpruce";
    public static int ny_spruce_interval = 24 * 3600;
    public static int ny_spruce_max_count = 1;

    // ---- timings (seconds) ----
    public static int player_view_time = 30;
    public static int player_attack_time = 180;
    public static int player_online_time = 600;
    public static int sleep_delay = 300;
    public static int barracks_boost_time = 3600;
    public static float quest_complete_message_duration = 3f;
    /// <summary>
    /// Two durations in seconds: 43,200 and 57,600, that is 12 and 16 hours.
    /// </summary>
    public static int[] shield_time_after_attacked = { 12 * 3600, 16 * 3600 };
    /// <summary>
    /// int.Parse runs once, at type initialization. An unset or empty variable gives the default
    /// "0" and so 0. A non-numeric value throws, which makes the SharedConfig type fail to
    /// initialize, so every later access to any of its members throws TypeInitializationException.
    /// </summary>
    public static int golds_action_start_time = int.Parse(env("GAME_GOLDS_ACTION_START", "0"));
    public static int golds_action_end_time = int.Parse(env("GAME_GOLDS_ACTION_END", "0"));

    // ---- user progress ----
    public static int[] levels = { 0, 30, 80, 160, 280, 450, 700, 1000, 1400, 1900, 2500, 3300, 4300, 5500, 7000, 9000, 11500, 14500, 18000, 22000,
        27000, 33000, 40000, 48000, 57000, 67000, 78000, 90000, 105000, 120000 };
    public static int[] rangs = { 5, 10, 15, 20, 25, 30 };
    /// <summary>
    /// Each flag is a distinct power of two, from 1 to 64, so any combination of them fits in one
    /// int bit mask without overlap. The next unused bit is 128.
    /// </summary>
    public static int change_name_flag = 1;
    public static int training_attack_tutorial_flag = 2;
    public static int rate_game_flag = 4;
    public static int tutorial_pve3_flag = 8;
    public static int tutorial_heal_hero_flag = 16;
    public static int tutorial_lvl_up_hero_flag = 32;
    public static int tutorial_building_on_the_edge_flag = 64;
    public static int[] tutorial_exludes_unit_ids = { 158 };
    public static string[] ignorednames = { "Noname", "admin", "moderator" };
    public static int[] colors = { 0xE53935, 0x1E88E5, 0x43A047, 0xFDD835, 0x8E24AA, 0xFB8C00, 0x00ACC1, 0x6D4C41 };
    public static bool track_test_transactions = false;
    public static bool free_upgrade_enabled = true;

    // ---- prices ----
    public static int[] time_ranges = { 60, 3600, 86400, 604800 };
    public static int[] time_gold_ranges = { 1, 20, 260, 1000 };
    /// <summary>
    /// gold_to_money, search_costs, steal_cap and steal_storages_factor each hold ten entries, the
    /// same count as the levels that level_rewards and level_table build.
    /// </summary>
    public static float[] gold_to_money = { 100f, 150f, 200f, 300f, 400f, 500f, 650f, 800f, 1000f, 1200f };
    public static int[] search_costs = { 50, 100, 200, 400, 700, 1000, 1500, 2000, 2500, 3000 };
    /// <summary>
    /// Six entries, as in hero_powerup_chance and the create_0 to create_5 keys of
    /// hero_powerup_costs. The chance falls from 100 to 10 as the bonus grows from 0 to 0.3.
    /// </summary>
    public static float[] hero_powerup_attribute_bonus = { 0f, 0.05f, 0.1f, 0.15f, 0.2f, 0.3f };
    public static int[] hero_powerup_chance = { 100, 80, 60, 40, 25, 10 };
    // Relics of Ancient Power: create_0 is what one attempt spends (the dialog offers one relic when none is left);
    // create_N is how many successful attempts the grade after N takes (HeroItem.ExecutePowerUp).
    public static RewardData hero_powerup_costs = new RewardData(new Hashtable {
        { "create_0", act(item("AncientHeroScroll", -1)) }, { "create_1", act(item("AncientHeroScroll", -2)) }, { "create_2", act(item("AncientHeroScroll", -3)) },
        { "create_3", act(item("AncientHeroScroll", -4)) }, { "create_4", act(item("AncientHeroScroll", -5)) }, { "create_5", act(item("AncientHeroScroll", -6)) } });
    /// <summary>
    /// Built with reward, so the "reward" entry is a RewardData with one "create" action whose
    /// single item is money with quantity -40000.
    /// </summary>
    public static Hashtable create_clan_price = h("reward", reward("create", item("money", -40000)));
    public static Hashtable extra_train_cost = h("reward", reward("buy_extra_training", item("gold", -5)));
    /// <summary>
    /// The whole name must be 3 to 20 word characters, spaces or hyphens. "Red-Wolves" (10
    /// characters) matches, while "ab" is too short and "a.b.c" fails on the dots.
    /// </summary>
    public static string clan_ex = @"^[\w \-]{3,20}$";
    public static int max_donate_cnt = 5;
    public static int clans_top_size = 100;
    public static int players_top_size = 100;

    // ---- stealing ----
    public static float[] steal_cap = { 20000f, 50000f, 100000f, 200000f, 350000f, 500000f, 750000f, 1000000f, 1500000f, 2000000f };
    /// <summary>
    /// Five entries, unlike the ten-entry stealing arrays around it.
    /// </summary>
    public static float[] steal_hq_coef = { 1f, 0.8f, 0.5f, 0.25f, 0.05f };
    public static float[] steal_storages_factor = { 0.2f, 0.2f, 0.18f, 0.16f, 0.14f, 0.12f, 0.1f, 0.1f, 0.1f, 0.1f };
    public static float steal_extractors_factor = 0.5f;

    // ---- shop ----
    public static Hashtable goods = h(
        "gold_1", good("gold_1", 100, "1.99", "2.99", 1),
        "gold_2", good("gold_2", 550, "9.99", "12.99", 2),
        "gold_3", good("gold_3", 1200, "19.99", "24.99", 3),
        "gold_4", good("gold_4", 3200, "49.99", "59.99", 4),
        "tutorial_gold_pack", h("id", "tutorial_gold_pack", "name", "gold_common", "description", "gold_desc", "shop_icon", "golds_1",
            "currency_icon", "icon_gold", "price", "0", "old_price", "0", "tutorial", true, "hidden", true, "reward", reward("create", item("gold", 50))));
    /// <summary>
    /// Each pack carries a percent of 10, 50 or 100. Unlike the other shop tables, none has a price
    /// or a reward entry.
    /// </summary>
    public static Hashtable resource = h(
        "resource_10", h("name", "buy_10perc_resource_n", "description", "buy_10perc_resource_d", "shop_icon", "resource_1", "percent", 10),
        "resource_50", h("name", "buy_50perc_resource_n", "description", "buy_50perc_resource_d", "shop_icon", "resource_2", "percent", 50),
        "resource_100", h("name", "buy_100perc_resource_n", "description", "buy_100perc_resource_d", "shop_icon", "resource_3", "percent", 100));
    /// <summary>
    /// worker() negates the gold, so worker_3 yields items gold -500 and max_workers +1. Every pack
    /// adds exactly one max_workers.
    /// </summary>
    public static Hashtable workers = h(
        "worker_2", worker("two_worker", 250), "worker_3", worker("three_worker", 500), "worker_4", worker("four_worker", 1000), "worker_5", worker("five_worker", 2000));
    /// <summary>
    /// shield_2 grants 2 * 86400 = 172,800 seconds of shield_time for gold -150 and carries a
    /// cooldown of 432,000 seconds. Every shield's cooldown_end_time starts at 0.
    /// </summary>
    public static Hashtable shields = h(
        "shield_1", shield(1, "one_day_shield", 86400, 100, 2 * 86400), "shield_2", shield(2, "two_day_shield", 2 * 86400, 150, 5 * 86400),
        "shield_3", shield(3, "week_shield", 7 * 86400, 250, 30 * 86400));
    /// <summary>
    /// Each of the three slot packs adds 5 to inventory_size, with gold at -50, -100 and -200.
    /// </summary>
    public static Hashtable inventory_slots = h(
        "inventory_10", h("reward", reward("create", item("gold", -50), item("inventory_size", 5))),
        "inventory_15", h("reward", reward("create", item("gold", -100), item("inventory_size", 5))),
        "inventory_20", h("reward", reward("create", item("gold", -200), item("inventory_size", 5))));
    /// <summary>
    /// The RewardData is built directly here, not through reward, because it needs three keys
    /// ("default", "group1" and "pick") in a single table.
    /// </summary>
    public static Hashtable items_drop_config = h("destroy_generic_bld_chance", 5f, "reward", new RewardData(h("default", act(item("CourageScroll", 1)), "group1", act(), "pick", act(item("CourageScroll", 1))))); // a drop for each PvE level group (PveData); the tutorial's group1 drops none; "pick" is the relic_abundance event's drop where the group's drops none (TurboProcessor)

    // ---- bonuses and gifts ----
    public static Hashtable daily_bonuses = h(
        "bonus_1", h("interval", 4 * 3600, "item", "Derbis1", "reward", reward("pick", item("money", 500))),
        "bonus_2", h("interval", 8 * 3600, "item", "Derbis2", "reward", reward("pick", item("money", 1500))),
        "bonus_3", h("interval", 24 * 3600, "item", "Derbis3", "reward", reward("pick", item("gold", 2))));
    /// <summary>
    /// The keys are the strings "1" to "5", not ints. Hashtable compares keys by type as well as
    /// value, so a lookup with the int 1 would miss them.
    /// </summary>
    public static Hashtable everyday_bonus = h(
        "1", h("reward", reward("pick", item("money", 1000))), "2", h("reward", reward("pick", item("money", 2500))),
        "3", h("reward", reward("pick", item("gold", 3))), "4", h("reward", reward("pick", item("money", 5000))),
        "5", h("reward", reward("pick", item("gold", 10))));
    /// <summary>
    /// Gift "1" uses level_rewards, so its money grows by 500 per level, from 500 at level1 to 5000
    /// at level10. Gift "2" is a flat 1 gold at every level.
    /// </summary>
    public static Hashtable friend_gifts = h(
        "1", h("title", "gift_money_title", "icon", "gift_money", "type", "money", "reward", level_rewards("money", 500)),
        "2", h("title", "gift_spice_title", "icon", "gift_gold", "type", "gold", "reward", reward("pick", item("gold", 1))));
    /// <summary>
    /// level_table(200) gives level1 a pick of 200 money, rising in steps of 200 to 2000 at
    /// level10.
    /// </summary>
    public static Hashtable friend_pick = level_table(200);
    public static Hashtable clan_bonus = h(
        "1", h("reward", reward("pick", item("gold", 5))), "2", h("reward", reward("pick", item("gold", 10))), "3", h("reward", reward("pick", item("gold", 20))));
    public static Hashtable levels_rewards = h(
        "default", h("reward", reward("pick", item("gold", 1), item("money", 1000))),
        "5", h("reward", reward("pick", item("gold", 5), item("money", 5000))),
        "10", h("reward", reward("pick", item("gold", 10), item("money", 20000))));

    // ---- events and tournaments ----
    // The timed events (EventsDialog); the server's "actions" key says when each runs (ActionsManager).
    public static Hashtable actions = h(
        "heroweek", action(1, "heroweek", "heroweek_desc", "HeroWeekEventItem"),
        "relic_abundance", action(2, "relic_abundance", "relic_abundance_desc", "RelicAbundanceEventItem"),
        "temp_instability", action(3, "temp_instability", "temp_instability_desc", "TempInstabilityEventItem"),
        "specialoffers", action(4, "specialoffers", "specialoffers_desc", "SpecialOffersEventItem"),
        "allies", action(5, "allies_name", "allies_desc", "AlliesEventItem"));
    /// <summary>
    /// The ids run 1, 3, 4, 5, with no 2. Each entry calls prizes() itself, so no two tournaments
    /// share one prize table.
    /// </summary>
    public static Hashtable tournaments = h(
        "t_warrior", h("id", 1, "type", "win", "name", "tournament_1_name", "desc", "tournament_1_desc", "icon", "icon_fist", "prizes", prizes()),
        "t_general", h("id", 3, "type", "rating", "name", "tournament_3_name", "desc", "tournament_3_desc", "icon", "icon_hud_rating", "prizes", prizes()),
        "t_robber", h("id", 4, "type", "money", "name", "tournament_4_name", "desc", "tournament_4_desc", "icon", "icon_hud_money", "prizes", prizes()),
        "t_strateg", h("id", 5, "type", "points", "name", "tournament_5_name", "desc", "tournament_5_desc", "icon", "icon_hud_rating", "prizes", prizes()));
    /// <summary>
    /// "active" holds the key of the ct_1 entry beside it. The duration is six days (518,400 s) and
    /// the restart one day (86,400 s).
    /// </summary>
    public static Hashtable clan_tournaments = h("active", "ct_1", "ct_1", h("id", 1, "start_time", 1388534400, "duration", 6 * 86400, "restart", 86400, "prizes", prizes()));
    public static Hashtable clan_rating_formula = h("10", 0.5f, "50", 0.2f, "100", 0.1f);

    // ---- statistics ----
    public static Hashtable statistic_ga = h("enabled", true, "game_key", string.Empty, "secret_key", string.Empty, "api_key", string.Empty, "conversion_rate", 1f);
    public static Hashtable statistic_kt = h("enabled", true, "api_key", string.Empty, "conversion_rate", 1f);
    public static Hashtable statistic_delta_dna = h("enabled", true, "api_key", string.Empty, "engage_url", string.Empty, "collect_url", string.Empty, "conversion_rate", 1f);
    public static Hashtable statistic_adx = h("enabled", true, "client_id", string.Empty, "signature_key", string.Empty, "itunes_id", string.Empty);
    /// <summary>
    /// Only this statistics table derives an address from game_server, here game_server + "stats/".
    /// </summary>
    public static Hashtable statistic_dordavio = h("enabled", true, "server", game_server + "stats/", "app_key", string.Empty);
    public static Hashtable statistic_playnomics = h("enabled", true, "app_id", "0");

    // ---- helpers for the tables above ----
    private static string env(string name, string fallback)
    {
        // GetEnvironmentVariable returns null when the variable is unset. Null and empty both fall
        // back, so setting a variable to an empty string cannot override a default.
        string value = Environment.GetEnvironmentVariable(name);
        return string.IsNullOrEmpty(value) ? fallback : value;
    }

    /// <summary>
    /// Guarantees a trailing slash so fields can append path segments directly. A value already
    /// ending in "/" is kept as it is, and any other value gets one "/" appended.
    /// </summary>
    private static string server_base()
    {
        string url = env("GAME_SERVER_URL", "http://127.0.0.1:8085/");
        return url.EndsWith("/") ? url : url + "/";
    }

    private static Hashtable action(int id, string name, string desc, string item)
    {
        // For id 3 and item "TempInstabilityEventItem" this gives prefab_path
        // "UIItems/TempInstabilityEventItem", icon "event_3" and large_icon "event_large_3".
        return h("id", id, "name", name, "desc", desc, "prefab_path", "UIItems/" + item, "icon", "event_" + id, "large_icon", "event_large_" + id);
    }

    private static Hashtable h(params object[] pairs)
    {
        Hashtable table = new Hashtable();
        // Reads arguments as key, value pairs. An odd trailing key has no value and is dropped, so
        // h("a", 1, "b") yields {a: 1}. A repeated key keeps its last value, because the indexer
        // overwrites.
        for (int i = 0; i + 1 < pairs.Length; i += 2)
            table[pairs[i]] = pairs[i + 1];
        return table;
    }

    private static RewardItem item(string name, int quantity)
    {
        return new RewardItem(name, quantity);
    }

    private static RewardAction act(params RewardItem[] items)
    {
        // Puts all the items into one RewardRoll with 0 as its first argument. With no items the
        // roll is empty, as for items_drop_config's group1.
        return new RewardAction(new RewardRoll(0, items));
    }

    private static RewardData reward(string action, params RewardItem[] items)
    {
        // The RewardData table has exactly one key, the action name. For example, reward("pick",
        // item("gold", 2)) maps "pick" to a single roll of gold 2.
        return new RewardData(h(action, act(items)));
    }

    /// <summary>A reward per headquarters level ("level1".."level10"), growing with the level.</summary>
    private static RewardData level_rewards(string resource, int per_level)
    {
        Hashtable actions = new Hashtable();
        // Keys are the strings "level1" to "level10". With money and 500, level4 holds 2000.
        for (int level = 1; level <= 10; level++)
            actions["level" + level] = act(item(resource, per_level * level));
        return new RewardData(actions);
    }

    private static Hashtable level_table(int money_per_level)
    {
        Hashtable table = new Hashtable();
        // Unlike level_rewards, each level gets its own Hashtable with a "reward" entry, not an
        // action inside one shared RewardData.
        for (int level = 1; level <= 10; level++)
            table["level" + level] = h("reward", reward("pick", item("money", money_per_level * level)));
        return table;
    }

    private static Hashtable good(string id, int gold, string price, string old_price, int icon)
    {
        // icon picks the "golds_<icon>" art, so gold_2 shows golds_2 and grants gold 550. Prices
        // stay text, such as "9.99", and bonus starts at 0.
        return h("id", id, "name", "gold_common", "description", "gold_desc", "shop_icon", "golds_" + icon,
            "currency_icon", "icon_gold", "price", price, "old_price", old_price, "bonus", 0, "reward", reward("create", item("gold", gold)));
    }

    private static Hashtable worker(string name, int gold)
    {
        return h("name", name, "description", name + "_desc", "gold", gold, "reward", reward("create", item("gold", -gold), item("max_workers", 1)));
    }

    private static Hashtable shield(int icon, string name, int time, int gold, int cooldown)
    {
        return h("id", icon, "name", name, "description", name + "_desc", "shop_icon", "shield_" + icon, "cooldown", cooldown,
            "cooldown_end_time", 0, "reward", reward("create", item("gold", -gold), item("shield_time", time)));
    }

    private static Hashtable prizes()
    {
        // The keys "1", "3" and "10" carry 500, 250 and 100 gold. Each call builds fresh tables.
        return h("1", h("reward", reward("pick", item("gold", 500))), "3", h("reward", reward("pick", item("gold", 250))),
            "10", h("reward", reward("pick", item("gold", 100))));
    }
}
