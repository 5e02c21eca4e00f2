// Stand-in for the game server's command handlers (plain data the client sends and reads): the real server can't be had.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer;

using Map = Dictionary<string, object>;
using static State;

public static class Commands
{
    // Guesses of the client's SharedConfig timers: preview countdown before an attack starts, and
    // a view countdown long enough for User.is_view_user.
    const double PreviewTime = 30, ViewTime = 86400;
    // The client's gift kinds (friend_gifts).
    static readonly string[] GiftKinds = { "1", "2" };
    // How long a moderator's chat ban lasts: the server's own rule (the client sends none, only shows the end time).
    const long ChatBanTime = 86400;
    static long Day => (long)(Now / 86400);
    static readonly Random Rnd = new Random(1);   // the same picks each run

    public static readonly Dictionary<string, Action<Ctx>> Table = new Dictionary<string, Action<Ctx>>
    {
        // ---- session ----
        ["login"] = Login,
        ["sync"] = c => { Record(c, "sync"); if ((bool)c.P["dirty"]) { c.R["user"] = c.S.UserOut(c.P); c.P["dirty"] = false; } },
        ["flush"] = c => { if ((bool)c.P["dirty"]) { c.R["user"] = c.S.UserOut(c.P); c.P["dirty"] = false; } },
        ["exit"] = c => Record(c, "exit"),
        ["check_user"] = Accept,   // the preloader's check: the answer carries the server's version
        ["log_client_error"] = c => { Record(c, "client_error"); Console.WriteLine($"[client error] {c.Uid}: {c.Arg("error")}"); },
        ["track_session_event"] = Accept, ["user_mob_token"] = c => c.U["token"] = c.Arg("token"),
        ["try_integrate"] = c => Integrate(c, false), ["confirm_integrate"] = c => Integrate(c, true),

        // ---- own user ----
        // TurboProcessor.process_local_set_name: a rename that is not the first one uses up SharedConfig.change_name_flag.
        ["set_name"] = c =>
        {
            long flag = GameData.Static<int>("SharedConfig", "change_name_flag");
            if (S(c.U["name"]) == c.Arg("name") || (N(c.U["tutorial_flag"]) & flag) > 0) return;
            if (c.Num("first") == 0) c.U["tutorial_flag"] = N(c.U["tutorial_flag"]) | flag;
            c.U["name"] = c.Arg("name");
        },
        ["set_color"] = c => c.U["color"] = c.Num("color"),
        ["set_disable_shield"] = c => c.U["disable_shield"] = c.Num("disable_shield"),
        // The client names its SharedConfig bit; the user keeps the bits set before.
        ["update_tutorial_flag"] = c => { c.U["tutorial_flag"] = N(c.U["tutorial_flag"]) | GameData.Static<int>("SharedConfig", c.Arg("tutorial_flag")); c.R["user"] = c.S.UserOut(c.P); },
        ["tutorial_complite"] = c => { c.P["tutorial_done"] = true; c.R["user"] = c.S.UserOut(c.P); },
        ["training_attack_tutorial_flag"] = c => { long flag = GameData.Static<int>("SharedConfig", "training_attack_tutorial_flag"); c.U["tutorial_flag"] = N(c.U["tutorial_flag"]) | flag; },
        ["save_defence"] = c =>
        {
            string u = c.Arg("units");
            // The client took each defender out of the camps as it placed it and put it back as it took it away
            // (TurboProcessor.process_local_deploy_unit, revert_unit, revert_defence; none of them is sent).
            foreach (var d in (S(c.U["defence_units"]) ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)) Army.AddItem(c.P, N(d.Split(':')[0]), 1);
            foreach (var d in (u ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)) Army.AddItem(c.P, N(d.Split(':')[0]), -1);
            c.U["defence_units"] = string.IsNullOrEmpty(u) ? null : u;
            Army.SaveHeroes(c);
            c.R["user"] = c.S.UserOut(c.P);
        },
        ["update_selected_skills"] = Army.SelectSkills,
        ["buy_money"] = c => { if (BuyMoney(c, c.Num("money"))) c.R["user"] = c.S.UserOut(c.P); },
        ["buy_inventory_slots"] = c => ConfigReward(c, "inventory_slots", "inventory_" + N(c.U["inventory_size"])),
        // TurboProcessor.process_local_pick_daily_bonus: a field gift due after its interval pays its SharedConfig.daily_bonuses reward.
        ["pick_daily_bonus"] = c =>
        {
            var k = c.Arg("key") ?? "";
            if (!(GameData.Static<System.Collections.Hashtable>("SharedConfig", "daily_bonuses")?[k] is System.Collections.Hashtable b)
                || c.Tm - F(M(c.P["times"]).GetValueOrDefault(k)) <= N(b["interval"])) return;
            M(c.P["times"])[k] = c.Tm;
            Reward(c, GameData.RewardDrop(b["reward"], "pick", c));
        },
        ["cheat_action"] = Cheat,
        ["fix_field_objects"] = Accept, ["fix_capacity"] = Accept,

        // ---- field ----
        ["create"] = c => Create(c, c.Arg("class")),
        ["create_prop"] = c => { M(c.P["times"])["props"] = Now; Create(c, c.Arg("class")); },
        ["create_ny_spruce"] = c => { Create(c, "NySpruce"); },
        ["move"] = c => WithObject(c, o => { o["x"] = c.Num("new_x"); o["y"] = c.Num("new_y"); }),
        // An obstacle (NatureObjectBase) is cleared over its time: remove pays and starts it, tick or finish_build ends it.
        ["remove"] = c => WithObject(c, o =>
        {
            if (!GameData.Is(S(o["class"]), "NatureObjectBase")) { Content(c.P).Remove(o); return; }
            Pay(c, o, "remove");
            o["extra_input"] = "1"; o["end_time"] = (long)GameData.Get<int>(GameData.Class(S(o["class"])), "stage_length"); o["end_time_at"] = c.Tm;
        }),
        ["cancel_construction"] = c => WithObject(c, o =>
        {
            // The class being built gives back its "cancel" reward (BuildingBase.process_local_cancel_construction).
            foreach (var kv in GameData.Drop(GameData.Class(GameData.Get<string>(GameData.Class(S(o["class"])), "produce")), "cancel"))
                if (kv.Key == "money" || kv.Key == "gold") c.U[kv.Key] = Math.Max(0, N(c.U[kv.Key]) + kv.Value);
            if (c.Num("upgrade") == 0) Content(c.P).Remove(o);
            else { o["input"] = 0L; o["end_time"] = 0L; }
        }),
        ["finish_build"] = c => { PayGold(c); if (!Cleared(c)) WithObject(c, o => Finish(c, o)); }, ["speedup"] = c => c.U["gold"] = 0L, // the client spends all gold on it
        ["heal_hero"] = Army.HealHero,
        ["finish_produce"] = c =>
        {
            PayGold(c);
            WithObject(c, o => { if (GameData.Is(S(o["class"]), "ClanHallBuildingBase")) { o["end_time"] = 0L; o.Remove("end_time_at"); } });
            Army.FinishProduce(c);
        },
        ["upgrade"] = c => WithObject(c, o =>
        {
            var next = GameData.Class(GameData.Get<string>(GameData.Class(S(o["class"])), "produce"));
            c.U["money"] = Math.Max(0, N(c.U["money"]) - GameData.Get<int>(next, "cost_money"));
            c.U["gold"] = Math.Max(0, N(c.U["gold"]) - GameData.Get<int>(next, "cost_gold"));
            Upgrade(o, next, c.Tm);
        }),
        ["try_upgrade"] = c => WithObject(c, o => Finish(c, o)), ["tick"] = c => { if (!Cleared(c)) Army.Tick(c); },
        ["pick"] = c => WithObject(c, o =>
        {
            // ClanHallBuildingBase.process_local_pick: the call for help starts the hall's wait (_restart_time).
            if (GameData.Is(S(o["class"]), "ClanHallBuildingBase") && Left(c, o) <= 0)
            { o["end_time"] = (long)GameData.Param<int>(GameData.Class(S(o["class"])), "_restart_time"); o["end_time_at"] = c.Tm; }
            if (!GameData.Is(S(o["class"]), "ExtractorBase")) return;
            // ExtractorBase.process_local_pick: what the storages could not hold stays in the extractor (its fill,
            // get_current_fill, counts from end_time and the boost).
            var bc = GameData.Class(S(o["class"]));
            float rate = GameData.Get<int>(bc, "output_perhour") / 3600f, elapsed = -(float)Math.Ceiling(Left(c, o));
            float boost = (float)(N(o.GetValueOrDefault("extra_input")) - c.Tm);
            boost = Math.Max(0, Math.Min(boost > 0 ? 86400 - boost : Math.Max(0, Math.Min(86400, elapsed + boost)), elapsed));
            long fill = Math.Min(GameData.Get<int>(bc, "capacity"), (int)(elapsed * rate) + (int)(boost * rate)), count = Math.Max(0, c.Num("count"));
            float rest = fill - count;
            c.U["money"] = Math.Min(N(c.U["max_money"]), N(c.U["money"]) + count);
            o["end_time"] = -(long)(int)((rest - UnityEngine.Mathf.Clamp(boost * rate, 0, rest / 2)) / rate); o["end_time_at"] = c.Tm;
        }),
        ["friend_pick"] = c =>
        {
            if (c.Arg("second_user_id") is not string f) return;
            var picks = M(c.P.GetValueOrDefault("friend_picks")) ?? new Map();
            c.P["friend_picks"] = picks;
            picks[f] = Day;
            // ExtractorBase.process_local_friend_pick: SharedConfig.friend_pick's money for the player's HQ level, while the storages have room.
            if (N(c.U["money"]) < N(c.U["max_money"]) && GameData.Static<System.Collections.Hashtable>("SharedConfig", "friend_pick")?["level" + N(c.U["hq_level"])] is System.Collections.Hashtable fp)
                Reward(c, GameData.RewardDrop(fp["reward"], "pick", c));
        },
        ["boost"] = c => WithObject(c, o => { if (GameData.Is(S(o["class"]), "UnitsFactoryBase")) Army.Boost(c); else { Pay(c, o, "boost"); o["extra_input"] = S((long)c.Tm + 86400); } }),
        ["charge"] = c => WithObject(c, o => { Pay(c, o, "charge", Math.Max(0, c.Num("count"))); o["output"] = N(o.GetValueOrDefault("output")) + Math.Max(0, c.Num("count")); }),
        ["start_produce"] = Army.StartProduce, ["cancel_produce"] = Army.CancelProduce,
        ["use_item_on_object"] = Accept, ["try_drop"] = Accept, ["add_gold"] = AddGold, ["add_workers"] = c => ConfigReward(c, "workers", c.Arg("key")),
        ["buy_shield"] = c =>
        {
            if (!(GameData.Static<System.Collections.Hashtable>("SharedConfig", "shields")?[c.Arg("key") ?? ""] is System.Collections.Hashtable sh)) return;
            ConfigReward(c, "shields", c.Arg("key"));
            var cd = M(c.P.GetValueOrDefault("items_cooldown")) ?? new Map();
            c.P["items_cooldown"] = cd;
            cd[S(sh["id"])] = D("item_id", N(sh["id"]), "end_time", (long)c.Tm + N(sh["cooldown"]));
            c.R["user"] = c.S.UserOut(c.P); // the client applies the shield from this answer
        }, ["buy_scroll"] = Accept, ["remove_extra_items"] = c =>
        {
            foreach (var kv in M(Json.Parse(c.Arg("items") ?? "{}")) ?? new Map())
                RemoveItem(c, GameData.Get<int>(GameData.Class(kv.Key), "class_id"), N(kv.Value));
        }, ["use_item"] = c => RemoveItem(c, c.Num("item_id"), c.A.ContainsKey("item_count") ? c.Num("item_count") : 1),
        ["remove_item"] = c => RemoveItem(c, c.Num("item_id"), c.Num("count")), ["levelup"] = Accept,
        // Quests: the client's own record (QuestBase.to_json_data) kept as it changes, given back at login.
        ["quest_accept"] = c => Quest(c),
        ["inc_quest"] = c =>
        {
            long i = c.Num("counter");
            if (i < 1 || i > 5) return;
            var q = Quest(c);
            string k = "c" + i;
            q[k] = c.Arg("inc_type") == "set" ? Math.Max(N(q[k]), c.Num("count")) : N(q[k]) + c.Num("count");
        },
        ["quest_complete"] = c => { var q = Quest(c); if (N(q["complited"]) == 0) q["complited"] = 1L; },
        // QuestBase.process_local_quest_reward: a completed quest pays its "complete" reward.
        ["quest_reward"] = c =>
        {
            var q = Quest(c);
            if (N(q["complited"]) != 1) return;
            q["complited"] = 2L;
            var bc = GameData.Static<Array>("QuestsList", "quests_list")?.Cast<object>().FirstOrDefault(b => GameData.Get<int>(b, "class_id") == c.Num("quest_id"));
            Reward(c, GameData.RewardDrop(GameData.Get<object>(bc, "rewards"), "complete", c));
        },
        ["quest_skip"] = c => Quest(c)["complited"] = 2L,
        ["upgrade_hero"] = Army.UpgradeHero, ["lvlup_hero"] = Accept, ["powerup_hero"] = Army.PowerupHero,
        ["create_hero"] = c =>
        {
            long id = c.Num("hero_id");
            var heroes = L(c.P["heroes"]);
            if (heroes.Any(h => N(M(h)["hero_id"]) == id)) return;
            Army.CreateHero(c);
            var hero = D("hero_id", id, "level", 1L, "exp", 0L, "time", 0L, "defence", "", "flag", 0L, "powerup", 0L, "upgrades_spent", 0L, "name", "");
            heroes.Add(hero);
            c.R["new_hero"] = new Map(hero);
            c.R["user"] = c.S.UserOut(c.P);
        },

        // ---- attacks ----
        ["get_random_user"] = c => { Search(c); Opponent(c, Pick(c), PreviewTime, false); },
        ["get_fake_pvp_user"] = c => { Search(c); Opponent(c, Pick(c), PreviewTime, true); },
        ["attack_user"] = c => Opponent(c, c.S.Player(c.Arg("attack_user_id")), PreviewTime, false),
        ["view_user"] = c =>
        {
            var f = c.S.Player(c.Arg("view_user_id"));
            Opponent(c, f, ViewTime, false);
            // A friend's extractors can be collected from once a day (Scene reads bonus_extractors → friend pick icons).
            var picks = M(c.P.GetValueOrDefault("friend_picks")) ?? new Map();
            c.P["friend_picks"] = picks;
            if (f != null && c.Num("is_friend") == 1 && N(picks.GetValueOrDefault(c.Arg("view_user_id"))) != Day)
            {
                long n = Content(f).Count(o => S(M(o)["class"]).EndsWith("Extractor"));
                if (n > 0) c.R["bonus_extractors"] = n;
            }
        },
        // The friend's base is already on the client's screen (training starts from its view): only the target is noted.
        // A second training the same day costs SharedConfig.extra_train_cost (TurboProcessor.process_local_training_attack).
        ["training_attack"] = c =>
        {
            if (N(c.U.GetValueOrDefault("last_training_time")) / 86400 >= (long)Now / 86400)
                Reward(c, GameData.RewardDrop(GameData.Static<System.Collections.Hashtable>("SharedConfig", "extra_train_cost")?["reward"], "buy_extra_training", c));
            c.U["last_training_time"] = (long)Now; c.P["target"] = c.Arg("attacked_user_id");
        },
        ["revenge_user"] = c =>
        {
            var log = L(c.P["attack_list"]).Select(M).FirstOrDefault(a => N(a["id"]) == c.Num("id"));
            if (log != null) { log["revenged"] = 1L; c.R["revenge_upd"] = new Map(log); }
            Opponent(c, log == null ? null : c.S.Player(S(M(log["opponent"])["user_id"])), PreviewTime, false);
        },
        ["get_pve_user"] = PveUser,
        ["load_pve"] = c => c.R["pve"] = Copy(c.P["pve"]),
        ["return_home"] = c =>
        {
            c.P.Remove("target");
            c.R["home"] = true;
            c.R["user"] = c.S.UserOut(c.P);
            c.R["field"] = FieldOut(c.P);
            c.R["heroes"] = Copy(c.P["heroes"]);
        },
        ["start_attack_time"] = Accept, ["start_training_attack"] = Accept, ["start_pve_attack"] = Accept,
        ["use_clan_attack"] = Accept, ["buy_map_bot"] = Accept,
        ["start_attack"] = c => c.P["attack_started"] = Now,
        ["attack_backup"] = c => c.P["attack_backup"] = c.Arg("backup"),
        ["end_attack"] = c => EndAttack(c, false),
        ["end_training_attack"] = c => EndAttack(c, true),
        ["end_attack_pve"] = EndPve,
        ["ask_open_map"] = c =>
        {
            var f = c.S.Player(c.Arg("second_user_id"));
            if (f != null) c.S.AddInbox(f, c.P, 4, "", c.Arg("pve_id"));
        },

        // ---- social ----
        ["load_inbox"] = c => { c.R["inbox"] = Copy(c.P["inbox"]); c.R["user"] = c.S.UserOut(c.P); },
        ["reset_msg_count"] = c =>
        {
            c.U["msg_count"] = 0L;
            foreach (var m in L(c.P["inbox"]).Select(M)) m["new"] = 0L;
            c.R["user"] = c.S.UserOut(c.P);
        },
        ["accept_inbox"] = c => Inbox(c, true),
        ["reject_inbox"] = c => Inbox(c, false),
        ["make_gift"] = c =>
        {
            string to = c.Arg("second_user_id") ?? c.Arg("friend_id");
            var f = c.S.Player(to);
            if (f == null) return;
            string gift = c.Arg("gift_id") ?? "1";
            var daily = L(c.P["daily_gifts"]).Select(M).FirstOrDefault(g => S(g["gift_id"]) == gift);
            if (c.A.ContainsKey("gift_id") && (daily == null || N(daily["number"]) <= 0)) { c.R["error"] = "no gift left"; return; }
            if (daily != null && c.A.ContainsKey("gift_id")) daily["number"] = N(daily["number"]) - 1;
            c.S.AddInbox(f, c.P, 1, "", gift);
            M(c.P["gifts"])[to] = (long)Now;
        },
        ["ask_for_help"] = c =>
        {
            var f = c.S.Player(c.Arg("second_user_id"));
            if (f != null) c.S.AddInbox(f, c.P, 2, "", "");
        },
        ["get_tops_data"] = Tops,
        ["get_tournament"] = Tournament,
        ["get_clan_tournament"] = ClanTournament,
        ["chat_ban"] = c =>
        {
            Record(c, "chat_ban");
            // Only a moderator (Role.role_moderator, the client's UserPopup shows the button for it) bans.
            if ((N(c.U["role"]) & 2) == 0 || !(c.S.Player(c.Arg("second_user_id")) is Map t)) return;
            User(t)["chat_ban_time"] = (long)Now + ChatBanTime;
            User(t)["chat_ban_reason"] = 0L;
            t["dirty"] = true;
        },
        ["chat_claim"] = c => Record(c, "chat_claim"),

        // ---- clans ----
        ["clan_list"] = c =>
        {
            string name = c.Arg("name");
            var list = new Map();
            foreach (var cl in c.S.Clans.Values.Select(M).Where(x => !(bool)x["is_deleted"]))
                if (string.IsNullOrEmpty(name) || S(cl["name"]).Contains(name, StringComparison.OrdinalIgnoreCase))
                    list[S(cl["id"])] = c.S.ClanItem(cl);
            c.R["clan_list"] = list;
        },
        ["get_clan_info"] = c =>
        {
            var cl = M(c.S.Clans.GetValueOrDefault(c.Num("clan_id").ToString()));
            if (cl == null) { c.R["error"] = "no such clan"; return; }
            ClanInfo(c, cl);
        },
        ["create_clan"] = c =>
        {
            if (c.S.ClanOf(c.P) != null) { c.R["error"] = "already in a clan"; return; }
            // The client's SharedConfig.create_clan_price (its create_clan goes to the server unpaid).
            var price = GameData.RewardDrop(GameData.Static<System.Collections.Hashtable>("SharedConfig", "create_clan_price")?["reward"], "create");
            if (N(c.U["money"]) + price.GetValueOrDefault("money") < 0) { c.R["error"] = "not enough money"; return; }
            Reward(c, price);
            long id = N(c.S.Root.GetValueOrDefault("next_clan_id") ?? 1L);
            c.S.Root["next_clan_id"] = id + 1;
            var cl = D("id", id, "name", c.Arg("name") ?? "Clan", "description", c.Arg("description") ?? "", "icon", c.Num("icon"),
                "type", c.Arg("type") ?? "all", "min_rank", c.Num("min_rank"), "max_members", 50L, "medals", "",
                "update_time", (long)Now, "is_deleted", false, "members", new Map());
            c.S.Clans[id.ToString()] = cl;
            Join(c.S, c.P, cl, "master", 0);
            ClanInfo(c, cl);
            c.R["clan_created"] = cl["name"];
        },
        ["update_clan_info"] = c =>
        {
            var cl = c.S.ClanOf(c.P);
            if (cl == null) return;
            foreach (var k in new[] { "name", "description", "type" }) if (c.A.ContainsKey(k)) cl[k] = c.Arg(k);
            foreach (var k in new[] { "icon", "min_rank" }) if (c.A.ContainsKey(k)) cl[k] = c.Num(k);
            cl["update_time"] = (long)Now;
            ClanInfo(c, cl);
        },
        ["join_clan"] = c =>
        {
            var cl = c.S.Clan(c.Num("clan_id"));
            if (cl == null || c.S.ClanOf(c.P) != null) { c.R["error"] = "cannot join"; return; }
            bool ask = S(cl["type"]) == "request";
            Join(c.S, c.P, cl, "member", ask ? 1 : 0);
            if (ask)
            {
                var leader = Leader(c.S, cl);
                if (leader != null) c.S.AddInbox(leader, c.P, 6, "", S(cl["id"]));
            }
            else c.R["clan_joined"] = cl["name"];
            ClanInfo(c, cl);
        },
        ["leave_clan"] = c =>
        {
            var cl = c.S.ClanOf(c.P);
            string who = c.Arg("deleted_user_id") ?? c.Uid;
            if (cl == null) return;
            var members = M(cl["members"]);
            if (who != c.Uid && !new[] { "master", "officer" }.Contains(S(M(members.GetValueOrDefault(c.Uid))?["post"]))) return;
            Leave(c.S, cl, who);
            c.R["user"] = c.S.UserOut(c.P);
            if (who == c.Uid) { c.R["user_udated"] = true; c.R["clan_udated"] = true; }
            else ClanInfo(c, cl);
        },
        ["clan_dissolution"] = c =>
        {
            var cl = c.S.ClanOf(c.P);
            if (cl == null || S(M(M(cl["members"])[c.Uid])["post"]) != "master") return;
            foreach (var uid in M(cl["members"]).Keys.ToList()) Leave(c.S, cl, uid);
            cl["is_deleted"] = true;
            c.R["user"] = c.S.UserOut(c.P);
            c.R["clan_dissolution"] = true;
        },
        ["set_officer"] = c => SetPost(c, "officer"),
        ["reset_officer"] = c => SetPost(c, "member"),
        ["set_clan_leader"] = c => SetPost(c, "master"),
        ["invite_to_clan"] = c =>
        {
            var cl = c.S.ClanOf(c.P);
            var f = c.S.Player(c.Arg("second_user_id"));
            if (cl != null && f != null) c.S.AddInbox(f, c.P, 7, S(cl["name"]), S(cl["id"]));
        },
        ["donate_unit"] = c =>
        {
            var cl = c.S.ClanOf(c.P);
            var to = c.S.Player(c.Arg("second_user_id"));
            if (cl == null || to == null) return;
            var members = M(cl["members"]);
            var mine = M(members.GetValueOrDefault(c.Uid));
            var theirs = M(members.GetValueOrDefault(c.Arg("second_user_id")));
            if (mine == null || theirs == null) return;
            Army.AddItem(c.P, c.Num("item_id"), -1);   // the donor's unit leaves its camps (TurboProcessor.process_local_donate_unit)
            mine["troops_send"] = N(mine["troops_send"]) + 1;
            theirs["troops_recieved"] = N(theirs["troops_recieved"]) + 1;
            string d = S(theirs["donate_data"]);
            theirs["donate_data"] = (string.IsNullOrEmpty(d) ? "" : d + ",") + c.Num("item_id") + ":" + c.Num("level");
            to["dirty"] = true;
        },

        // ---- billing: never paid here ----
        // A transaction for one of the game's goods is kept open (unpaid) for the store's purchase; nothing is added.
        ["create_transaction"] = c =>
        {
            var goods = GameData.Static<System.Collections.Hashtable>("SharedConfig", "goods");
            if (goods == null || !goods.Values.Cast<System.Collections.Hashtable>().Any(g => g["id"]?.ToString() == c.Arg("item"))) { c.R["error"] = "unknown item"; return; }
            if (!(c.P.GetValueOrDefault("transactions") is List<object> ts)) c.P["transactions"] = ts = new List<object>();
            ts.Add(D("id", (long)ts.Count + 1, "item", c.Arg("item"), "network", c.Arg("network"), "environment", c.Arg("environment"), "time", c.Tm, "paid", false));
        },
    };

    static void Accept(Ctx c) { }

    // Account linking: a (type, account) pair belongs to one player. Free: linked here; linked to another player: the
    // client is asked whether to take that base (IntegrationManager.do_action "accept_new_base"), and confirmed, the link
    // stays there and the device is given that base's auth_data (Scene.load_json_data saves it) and logs in again to it.
    static void Integrate(Ctx c, bool confirm)
    {
        string type = c.Arg("type"), acc = c.Arg("account");
        Record(c, confirm ? "confirm_integrate" : "try_integrate");
        bool Mine(object x) => S(M(x)["type"]) == type && S(M(x)["account"]) == acc;
        var other = c.S.Players.Values.Select(M).FirstOrDefault(p => p != c.P && p.TryGetValue("integrations", out var l) && L(l).Any(Mine));
        if (other != null && !confirm)
        {
            var card = c.S.Card(other);
            foreach (var k in new[] { "hq_level", "money", "gold" }) card[k] = User(other)[k];   // IntegrationChangeDialogItem.from_hash
            c.R["integration"] = D("event", "accept_new_base", "type", type, "base2", card);
            return;
        }
        var linked = other ?? c.P;
        if (other != null) { c.R["auth_data"] = D("user_id", User(other)["user_id"], "auth_key", other["auth_key"]); c.R["relogin"] = 1L; }
        if (!linked.ContainsKey("integrations")) linked["integrations"] = new List<object>();
        var mine = L(linked["integrations"]);
        mine.RemoveAll(x => S(M(x)["type"]) == type);
        mine.Add(D("type", type, "account", acc));
        c.R["integrations"] = Copy(mine);
        c.R["integration"] = D("event", "success", "type", type);
    }

    /// <summary>An object's end_time at the command's moment: it counts down from the moment it was stored (end_time_at).</summary>
    static double Left(Ctx c, Map o) => F(o.GetValueOrDefault("end_time")) - (c.Tm - F(o.GetValueOrDefault("end_time_at") ?? c.Tm));

    /// <summary>An object's class reward for an action (boost, charge...) times count, on the user: costs are negative.</summary>
    static void Pay(Ctx c, Map o, string action, long count = 1) => Reward(c, GameData.Drop(GameData.Class(S(o["class"])), action, c), count);

    /// <summary>A reward as the client's RewardManager.apply_drop adds it: user resources (money capped by max_money),
    /// other names as items; then the levels the exp reaches (User.check_level_up on SharedConfig.levels).</summary>
    public static void Reward(Ctx c, Dictionary<string, long> drop, long count = 1)
    {
        foreach (var kv in drop)
        {
            if (kv.Key == "shield_time") { var t = M(c.P["times"]); t["shield_end"] = Math.Max(Now, F(t["shield_end"])) + kv.Value * count; }
            else if (kv.Key == "level" || kv.Key == "hq_level") continue;
            else if (c.U.ContainsKey(kv.Key)) c.U[kv.Key] = Math.Max(0, N(c.U[kv.Key]) + kv.Value * count);
            else if (GameData.Class(kv.Key) is object bc) Army.AddItem(c.P, GameData.Get<int>(bc, "class_id"), kv.Value * count);
        }
        c.U["money"] = Math.Min(N(c.U["money"]), N(c.U["max_money"]));
        var levels = GameData.Static<int[]>("SharedConfig", "levels") ?? new int[0];
        while (N(c.U["level"]) < levels.Length && N(c.U["exp"]) >= levels[N(c.U["level"])]) c.U["level"] = N(c.U["level"]) + 1;
    }

    /// <summary>The exp the client adds for a build or a research of so many seconds (CostsManager.get_exp_for_seconds).</summary>
    public static void Exp(Ctx c, int seconds) => Reward(c, new Dictionary<string, long> { ["exp"] = GameData.Call<int>("CostsManager", "get_exp_for_seconds", seconds) });

    /// <summary>The "create" reward of an entry of the game's SharedConfig table (shields, workers, inventory_slots).</summary>
    static void ConfigReward(Ctx c, string table, string key)
    {
        if (GameData.Static<System.Collections.Hashtable>("SharedConfig", table)?[key ?? ""] is System.Collections.Hashtable e)
            Reward(c, GameData.RewardDrop(e["reward"], "create"));
    }

    static void RemoveItem(Ctx c, long id, long count)
    {
        var it = L(c.P["items"]).Select(M).FirstOrDefault(x => N(x["item_id"]) == id);
        if (it != null) it["count"] = Math.Max(0, N(it["count"]) - Math.Max(0, count));
    }

    /// <summary>An obstacle being cleared goes, giving its finish_remove reward; false for anything else.</summary>
    static bool Cleared(Ctx c)
    {
        var o = Content(c.P).Select(M).FirstOrDefault(x => N(x["id"]) == c.Num("object_id"));
        if (o == null || !GameData.Is(S(o["class"]), "NatureObjectBase") || string.IsNullOrEmpty(S(o.GetValueOrDefault("extra_input")))) return false;
        Pay(c, o, "finish_remove");
        Content(c.P).Remove(o);
        return true;
    }

    static Map Quest(Ctx c)
    {
        var list = L(c.P["quests"]);
        long id = c.Num("quest_id");
        var q = list.Select(M).FirstOrDefault(x => N(x["id"]) == id);
        if (q == null) list.Add(q = D("id", id, "c1", 0L, "c2", 0L, "c3", 0L, "c4", 0L, "c5", 0L, "complited", 0L));
        return q;
    }

    /// <summary>Money bought with gold at the client's rate (CostsManager.get_gold_for_money on SharedConfig.gold_to_money).</summary>
    public static bool BuyMoney(Ctx c, long money, bool cap = true)
    {
        money = Math.Max(0, money);
        var rate = GameData.Static<float[]>("SharedConfig", "gold_to_money") ?? new[] { 100f };
        long gold = (long)Math.Ceiling(money / rate[Math.Clamp((int)N(c.U["hq_level"]) - 1, 0, rate.Length - 1)]);
        if (gold > N(c.U["gold"])) { c.R["error"] = "not enough gold"; return false; }
        c.U["gold"] = N(c.U["gold"]) - gold;
        c.U["money"] = cap ? Math.Min(N(c.U["max_money"]), N(c.U["money"]) + money) : N(c.U["money"]) + money;
        return true;
    }

    static void Record(Ctx c, string what)
    {
        var r = D("what", what, "user_id", c.Uid, "time", (long)Now);
        foreach (var kv in c.A) if (kv.Key != "sig") r[kv.Key] = kv.Value;
        c.S.Records.Add(r);
        if (c.S.Records.Count > 500) c.S.Records.RemoveAt(0);
    }

    /// <summary>A list as sent; a hero's rest stored with its moment (time_at) counts down from then.</summary>
    static List<object> Copy(object list) => L(list).Select(x =>
    {
        if (!(x is Map m)) return x;
        var r = new Map(m);
        if (r.Remove("time_at", out var at)) r["time"] = Math.Max(0, (long)(F(r["time"]) - (Now - F(at))));
        return r;
    }).ToList();

    static void Login(Ctx c)
    {
        var p = c.P;
        p.Remove("target");
        p["dirty"] = false;
        DailyBonus(c);
        if (c.Server.Devs.Contains(c.Uid)) c.U["role"] = N(c.U["role"]) | RoleDev;
        if (c.S.Root.TryGetValue("actions", out var actions)) c.R["actions"] = actions; // the timed events: {name: {start_time, end_time}}
        c.R["auth_data"] = D("user_id", c.Uid, "auth_key", p["auth_key"]);
        c.R["user"] = c.S.UserOut(p);
        c.R["field"] = FieldOut(p);
        if (N(p.GetValueOrDefault("gifts_day")) != Day)
        {
            p["gifts_day"] = Day;
            p["daily_gifts"] = GiftKinds.Select(g => (object)D("gift_id", N(g), "number", 1L)).ToList();
        }
        foreach (var k in new[] { "items", "quests", "upgrades", "pve", "heroes", "inbox", "daily_gifts", "attack_list" })
            c.R[k] = Copy(p[k]);
        if (M(p.GetValueOrDefault("items_cooldown")) is Map cd) c.R["items_cooldown"] = new Map(cd);
        var ids = (c.Arg("friends") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim())
            .Concat(c.S.Players.Where(kv => (bool)M(kv.Value)["bot"]).Select(kv => kv.Key)).Distinct();
        var gifts = M(p["gifts"]);
        c.R["friends"] = ids.Where(id => id != c.Uid).Select(id => c.S.Player(id)).Where(f => f != null).Select(f =>
        {
            var card = c.S.Card(f);
            if (gifts.TryGetValue(S(card["user_id"]), out var g)) card["gift_time"] = g;
            return (object)card;
        }).ToList();
        var cl = c.S.ClanOf(p);
        if (cl != null) { c.R["clan_user"] = c.S.ClanUser(p, cl); c.R["clan_update_time"] = cl["update_time"]; }
        if (c.Server.Tutorial && !(bool)p["tutorial_done"]) c.R["start_tutorial"] = true;
        c.R["active_tournament"] = ActiveTournament();
        if (p.TryGetValue("integrations", out var linked)) c.R["integrations"] = Copy(linked);
    }

    /// <summary>
    /// The first login of a (UTC) day after the player's first one: the day after the last login goes one day
    /// further in the row (day 5 repeats), a longer absence starts again at day 1. The bonus is paid here and the
    /// client is told the day (current_day_bonus); the days and their rewards are the client's SharedConfig.everyday_bonus.
    /// </summary>
    static void DailyBonus(Ctx c)
    {
        long today = (long)(Now / 86400), last = N(c.P.GetValueOrDefault("last_login_day"));
        c.P["last_login_day"] = today;
        if (last == 0 || last >= today || (c.Server.Tutorial && !(bool)c.P["tutorial_done"])) return;
        var bonus = GameData.Static<System.Collections.Hashtable>("SharedConfig", "everyday_bonus");
        long day = last == today - 1 ? Math.Min(bonus.Count, N(c.P.GetValueOrDefault("bonus_day")) + 1) : 1;
        c.P["bonus_day"] = day;
        Reward(c, GameData.RewardDrop((bonus[day.ToString()] as System.Collections.Hashtable)?["reward"], "pick", c));
        c.R["current_day_bonus"] = day;
    }

    const long RoleDev = 4;
    /// <summary>Gold without payment (a pack of the client's SharedConfig.goods): only the tutorial's free pack, or any pack for a developer (DevDialog "Add gold").</summary>
    static void AddGold(Ctx c)
    {
        string key = c.Arg("key") ?? "";
        if (!(GameData.Static<System.Collections.Hashtable>("SharedConfig", "goods")?[key] is System.Collections.Hashtable pack)
            || (!Equals(pack["tutorial"], true) && (N(c.U["role"]) & RoleDev) == 0))
        {
            Record(c, "add_gold_refused");
            return;
        }
        ConfigReward(c, "goods", key);
        c.R["user"] = c.S.UserOut(c.P);
    }

    static void Cheat(Ctx c)
    {
        switch (c.Arg("action"))
        {
            case "reset":
                var fresh = c.S.NewPlayer(c.Uid, S(c.U["name"]), false);
                fresh["seed"] = c.P["seed"];
                foreach (var k in fresh.Keys.ToList()) c.P[k] = fresh[k];
                c.S.Players[c.Uid] = c.P;
                c.R["field"] = FieldOut(c.P);
                break;
            case "lvlup":
                c.U["level"] = N(c.U["level"]) + 1;
                break;
            case "set_object_level":
                return;
        }
        c.R["user"] = c.S.UserOut(c.P);
    }

    static void Create(Ctx c, string cls)
    {
        if (string.IsNullOrEmpty(cls)) return;
        var o = c.S.FieldObject(c.P, cls, c.Num("x"), c.Num("y"));
        // The class's create price (the client's RewardManager "create" costs); without the game's data, the cost the client names.
        var bc = GameData.Class(cls);
        long cost = bc != null ? GameData.Get<int>(bc, "cost_money") : Math.Abs(c.Num("cost"));
        c.U["money"] = Math.Max(0, N(c.U["money"]) - cost);
        c.U["gold"] = Math.Max(0, N(c.U["gold"]) - GameData.Get<int>(bc, "cost_gold"));
        // A building site starts building what it produces at once (as BuildingBase.process_local_upgrade does).
        if (bc != null && GameData.Get<int>(bc, "level") == 0) Upgrade(o, GameData.Class(GameData.Get<string>(bc, "produce")), c.Tm);
        c.R["user"] = c.S.UserOut(c.P);
        c.R["field"] = Patch(new Map(o));
    }

    /// <summary>Starts building <paramref name="next"/> on the object (input = its class id, end_time = its build time), or turns into it when it takes no time.</summary>
    static void Upgrade(Map o, object next, double tm)
    {
        if (next == null) return;
        int time = GameData.Get<int>(next, "stage_length");
        if (time > 0) { o["input"] = (long)GameData.Get<int>(next, "class_id"); o["end_time"] = (long)time; o["end_time_at"] = tm; }
        else { o["class"] = GameData.Get<string>(next, "item_name"); o["input"] = 0L; o["end_time"] = 0L; o.Remove("end_time_at"); }
    }

    /// <summary>A building whose construction is done (or finished with gold) becomes the class it was building, with
    /// that class's "upgrade" reward and the exp of its build time (BuildingBase.process_local_try_upgrade); a headquarters
    /// sets the player's hq_level.</summary>
    static void Finish(Ctx c, Map o)
    {
        if (N(o.GetValueOrDefault("input")) == 0) return;
        var next = GameData.Class(GameData.Get<string>(GameData.Class(S(o["class"])), "produce"));
        if (next != null)
        {
            o["class"] = GameData.Get<string>(next, "item_name");
            Reward(c, GameData.Drop(next, "upgrade", c));
            Exp(c, GameData.Get<int>(next, "stage_length"));
            if (GameData.Is(S(o["class"]), "HeadquarterBase")) { c.U["hq_level"] = (long)GameData.Get<int>(next, "level"); c.P["dirty"] = true; }
        }
        o["input"] = 0L; o["end_time"] = 0L; o.Remove("end_time_at");
    }

    static void WithObject(Ctx c, Action<Map> f)
    {
        long id = c.Num("object_id");
        var o = Content(c.P).Select(M).FirstOrDefault(x => N(x["id"]) == id);
        if (o == null) Console.WriteLine($"[server] {c.Uid}: object {id} not found");
        else f(o);
    }

    static void PayGold(Ctx c) => c.U["gold"] = Math.Max(0, N(c.U["gold"]) - Math.Max(0, c.Num("gold")));

    // ---- attacks ----
    static Map Pick(Ctx c)
    {
        var others = c.S.Players.Where(kv => kv.Key != c.Uid && Content(M(kv.Value)).Count > 0).Select(kv => M(kv.Value)).ToList();
        return others.Count == 0 ? null : others[Rnd.Next(others.Count)];
    }

    /// <summary>A search costs the client's SharedConfig.search_costs for the player's HQ level (shown on the attack button).</summary>
    static void Search(Ctx c)
    {
        var costs = GameData.Static<int[]>("SharedConfig", "search_costs");
        c.U["money"] = Math.Max(0, N(c.U["money"]) - costs[Math.Clamp((int)N(c.U["hq_level"]) - 1, 0, costs.Length - 1)]);
    }

    static void Opponent(Ctx c, Map target, double viewTime, bool fake)
    {
        if (target == null || target == c.P) { c.R["error"] = "no opponent found"; return; }
        var cu = c.S.UserOut(target, viewTime, 0);
        if (fake) cu["user_id"] = "bot_" + cu["user_id"];
        string tid = S(User(target)["user_id"]);
        c.P["target"] = tid;
        // Elo expectation (K = 32) of the two ratings: what a win gains and a loss costs.
        double e = 1 / (1 + Math.Pow(10, (N(User(target)["rating"]) - N(c.U["rating"])) / 400.0));
        long win = Math.Max(1, (long)Math.Round(32 * (1 - e))), lose = Math.Max(1, (long)Math.Round(32 * e));
        c.P["elo"] = D("win", win, "lose", lose);
        c.R["user"] = c.S.UserOut(c.P);
        c.R["current_user"] = cu;
        c.R["field"] = FieldOut(target);
        c.R["current_user_heroes"] = Copy(target["heroes"]);
        c.R["elo"] = D("win", win, "lose", lose);
        var cl = c.S.ClanOf(target);
        if (cl != null) c.R["current_clan_user"] = c.S.ClanUser(target, cl);
    }

    static void PveUser(Ctx c)
    {
        long level = c.Num("level_id");
        var entry = L(c.P["pve"]).Select(M).FirstOrDefault(x => N(x["level_id"]) == level);
        var bot = c.S.NewPlayerData("pve_" + level, "pve_" + level);
        User(bot)["level_id"] = level;
        User(bot)["money"] = entry != null ? N(entry["money"]) : N(PveLevel(level)?["money"]);
        c.S.FieldObject(bot, "GallarHgTutorial", 20, 20);
        c.S.FieldObject(bot, "GallarGunTurret", 16, 21);
        c.S.FieldObject(bot, "GallarExtractor", 25, 21);
        c.P["target"] = "pve_" + level;
        c.R["user"] = c.S.UserOut(c.P);
        c.R["current_user"] = c.S.UserOut(bot, PreviewTime, 0);
        c.R["field"] = FieldOut(bot);
        c.R["current_user_heroes"] = new List<object>();
    }

    /// <summary>A campaign level of the game's PveData by its id.</summary>
    static System.Collections.Hashtable PveLevel(long id) =>
        GameData.Static<System.Collections.Hashtable>("PveData", "data")?.Values.Cast<System.Collections.Hashtable>().FirstOrDefault(l => N(l["id"]) == id);

    static long Stars(long destroyed, long hq) =>
        (destroyed >= 50 || hq == 1 ? 1 : 0) + (destroyed >= 50 && hq == 1 ? 1 : 0) + (destroyed >= 100 ? 1 : 0);

    static void EndAttack(Ctx c, bool training)
    {
        string tid = c.Arg("second_user_id") ?? S(c.P.GetValueOrDefault("target"));
        bool fake = tid != null && tid.StartsWith("bot_");
        var target = c.S.Player(fake ? tid[4..] : tid);
        long destroyed = c.Num("destroyed"), hq = c.Num("hq"), stolen = Math.Max(0, c.Num("stolen"));
        long stars = Stars(destroyed, hq);
        bool win = destroyed >= 50 || hq == 1;
        string replay = null;
        if (c.Binary != null && c.Binary.Length > 0)
        {
            replay = $"{Safe(c.Uid)}_{Safe(tid)}_{c.S.NextId()}";
            Directory.CreateDirectory(c.Server.ReplayDir);
            File.WriteAllBytes(Path.Combine(c.Server.ReplayDir, replay + ".rpl"), c.Binary);
        }
        long delta = 0;
        if (!training)
        {
            // The client's own rating rule (Scene.end_attack_user) on the Elo numbers it was given.
            var elo = M(c.P.GetValueOrDefault("elo")) ?? D("win", 0L, "lose", 0L);
            long ew = N(elo["win"]), el = N(elo["lose"]);
            delta = win ? Math.Min(ew, (long)Math.Ceiling(ew / 3.0) * stars) : -el;
            c.U["rating"] = Math.Max(0, N(c.U["rating"]) + delta);
            c.U["money"] = Math.Min(N(c.U["max_money"]), N(c.U["money"]) + stolen);
            c.U["count_battles"] = N(c.U.GetValueOrDefault("count_battles")) + 1;
            var mine = M(M(c.S.ClanOf(c.P)?["members"])?.GetValueOrDefault(c.Uid));
            if (mine != null) mine["donate_data"] = "";
            HeroesAfterBattle(c, N(target == null ? 1L : User(target)["hq_level"]), stars, win);
            // The client's TournamentManager.add_user_value for the running tournament's type.
            var tt = S(GameData.Static<System.Collections.Hashtable>("SharedConfig", "tournaments")?.Values.Cast<System.Collections.Hashtable>()
                .FirstOrDefault(t => N(t["id"]) == N(ActiveTournament()["id"]))?["type"]);
            long tv = tt == "money" ? stolen : !win ? 0 : tt == "rating" ? delta : tt == "win" ? 1
                : tt == "points" ? Math.Max(0, (N(target == null ? 1L : User(target)["hq_level"]) + 2 - N(c.U["hq_level"])) * (stars + 2)) : 0;
            c.P["tournament_value"] = N(c.P.GetValueOrDefault("tournament_value")) + tv;
            if (target != null && !fake)
            {
                var tu = User(target);
                tu["rating"] = Math.Max(0, N(tu["rating"]) - delta);
                tu["money"] = Math.Max(0, N(tu["money"]) - stolen);
                L(target["attack_list"]).Add(Log(c, c.P, 1, destroyed, stars, stolen, -delta, replay, win));
                target["dirty"] = true;
            }
        }
        else c.U["last_training_time"] = (long)Now;
        var mineLog = Log(c, target, training ? 3 : 2, destroyed, stars, stolen, delta, replay, win);
        if (fake && target != null) M(mineLog["opponent"])["user_id"] = tid;
        L(c.P["attack_list"]).Add(mineLog);
        c.P.Remove("target");
        c.R["user"] = c.S.UserOut(c.P);
        c.R["last_attack"] = new Map(mineLog);
    }

    /// <summary>The heroes that fought (user_heroes "hero_id:damage"): a won attack's exp as the client's WinDialog shows it
    /// (CostsManager.get_hero_exp_for_pvp on the defender's HQ level, its roll taken at the command's seed, doubled in the
    /// heroweek event), and a rest of 6 s for each hit point lost (AltarBase shows the rest against hitpoints × 6).</summary>
    static void HeroesAfterBattle(Ctx c, long hq, long stars, bool win)
    {
        long exp = 0;
        if (win && hq > 0)
        {
            exp = (long)Math.Ceiling(hq * 0.5f + GameData.Random(c, 1, (int)hq, false) * stars / 3f);
            if (ActionActive(c, "heroweek")) exp *= 2;
        }
        foreach (var part in (c.Arg("user_heroes") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            var kv = part.Split(':');
            if (!(L(c.P["heroes"]).Select(M).FirstOrDefault(h => N(h["hero_id"]) == N(kv[0])) is Map h)) continue;
            h["exp"] = N(h["exp"]) + exp;
            if (kv.Length > 1 && F(kv[1]) > 0) { h["time"] = (long)(F(kv[1]) * 6); h["time_at"] = Now; }
        }
    }

    /// <summary>A timed event running now (the client's ActionsManager.is_active on the answer's "actions").</summary>
    static bool ActionActive(Ctx c, string name) =>
        M(M(c.S.Root.GetValueOrDefault("actions"))?.GetValueOrDefault(name)) is Map a && F(a["start_time"]) <= Now && Now < F(a["end_time"]);

    static string Safe(string s) => new string((s ?? "x").Where(ch => char.IsLetterOrDigit(ch) || ch == '_' || ch == '-').ToArray());

    static Map Log(Ctx c, Map opponent, long flag, long destroyed, long stars, long stolen, long rating, string replay, bool win) =>
        D("id", c.S.NextId(), "user_id", c.Uid, "destroyed", destroyed, "stars", stars, "stolen_money", stolen, "rating", rating,
            "units", c.Arg("units") ?? "", "replay", replay ?? "", "revenged", 0L, "flag", flag, "success", win ? 1L : 0L,
            "end_time", (long)Now, "opponent", opponent == null ? D("user_id", c.Arg("second_user_id"), "name", null) : c.S.Card(opponent));

    static void EndPve(Ctx c)
    {
        long level = c.Num("level_id"), stolen = Math.Max(0, c.Num("stolen")), percents = c.Num("percents"), hq = c.Num("hq");
        c.U["money"] = Math.Min(N(c.U["max_money"]), N(c.U["money"]) + stolen);
        var list = L(c.P["pve"]);
        var e = list.Select(M).FirstOrDefault(x => N(x["level_id"]) == level);
        // TurboProcessor.process_local_end_attack_pve: a level not played yet holds its PveData money; a first
        // 3-star result gives its group's SharedConfig.items_drop_config drop (or the "pick" one in the relic_abundance event).
        var pd = PveLevel(level);
        if (e == null) list.Add(e = D("level_id", level, "stars", 0L, "completed", 0L, "money", N(pd?["money"]), "friends", "", "group", pd?["group"]));
        e["money"] = Math.Max(0, N(e["money"]) - stolen);
        if (percents >= 50 || hq == 1) e["completed"] = 1L;
        long stars = Stars(percents, hq);
        if (stars == 3 && N(e["stars"]) < 3)
        {
            var drop = GameData.Static<System.Collections.Hashtable>("SharedConfig", "items_drop_config")?["reward"];
            var got = GameData.RewardDrop(drop, S(pd?["group"]), c);
            if (got.Count == 0 && ActionActive(c, "relic_abundance"))
                got = GameData.RewardDrop(drop, "pick", c);
            Reward(c, got);
        }
        e["stars"] = Math.Max(N(e["stars"]), stars);
        HeroesAfterBattle(c, 0, stars, false);
        c.P.Remove("target");
    }

    // ---- social ----
    static void Inbox(Ctx c, bool accept)
    {
        var list = L(c.P["inbox"]);
        var m = list.Select(M).FirstOrDefault(x => N(x["id"]) == c.Num("id"));
        if (m == null) return;
        list.Remove(m);
        if (!accept) return;
        long type = N(m["type"]);
        var sender = c.S.Player(S(m["sender_id"]));
        // InboxManager.accept_gift_inbox: a gift pays its SharedConfig.friend_gifts reward (money by the player's HQ level).
        if (type == 1 && GameData.Static<System.Collections.Hashtable>("SharedConfig", "friend_gifts")?[S(m["data"])] is System.Collections.Hashtable g)
            Reward(c, GameData.RewardDrop(g["reward"], S(g["type"]) == "money" ? "level" + N(c.U["hq_level"]) : "pick", c));
        if (type == 7 && c.S.ClanOf(c.P) == null && c.S.Clan(N(m["data"])) is Map cl) Join(c.S, c.P, cl, "member", 0);
        if (type == 6 && sender != null && c.S.ClanOf(c.P) is Map mycl)
        {
            var member = M(M(mycl["members"]).GetValueOrDefault(S(m["sender_id"])));
            if (member != null) { member["request"] = 0L; sender["dirty"] = true; c.S.AddInbox(sender, c.P, 12, S(mycl["name"]), S(mycl["id"])); }
        }
    }

    static void Tops(Ctx c)
    {
        var all = c.S.Players.Values.Select(M).Where(p => !S(User(p)["user_id"]).StartsWith("pve_"))
            .OrderByDescending(p => N(User(p)["rating"])).ToList();
        var players = new Map();
        foreach (var p in all.Take(100)) { var card = c.S.Card(p); card["delta"] = 0L; players[S(card["user_id"])] = card; }
        players["info"] = D("min_rating", all.Count == 0 ? 0L : N(User(all[^1])["rating"]), "users_count", (long)all.Count);
        var clans = new Map();
        int pos = 0;
        foreach (var cl in c.S.Clans.Values.Select(M).Where(x => !(bool)x["is_deleted"]).Select(c.S.ClanItem)
                     .OrderByDescending(x => N(x["score_sum"])))
        {
            cl["position"] = (long)++pos;
            clans[S(cl["id"])] = cl;
        }
        c.R["tops_data"] = D("top_players", players, "top_clans", clans);
    }

    static void Tournament(Ctx c)
    {
        int place = 0;
        c.R["tournament_users"] = c.S.Players.Values.Select(M)
            .OrderByDescending(p => N(p.GetValueOrDefault("tournament_value"))).Take(40)
            .Select(p => { var card = c.S.Card(p); if (N(card["clan_id"]) == 0) card.Remove("clan_id"); card["value"] = N(p.GetValueOrDefault("tournament_value")); card["delta"] = 0L; card["place"] = (long)++place; return (object)card; })
            .ToList();
        c.R["user_tournament_data"] = D("value", N(c.P.GetValueOrDefault("tournament_value")));
        c.R["active_tournament"] = ActiveTournament();
    }

    // The server's running tournament: the points tournament (client SharedConfig id 5), in weekly rounds.
    static Map ActiveTournament() => D("id", 5L, "end_time", ((long)Now / 604800 + 1) * 604800);

    static void ClanTournament(Ctx c)
    {
        var winners = new Map();
        int pos = 0;
        Map mine = null;
        foreach (var cl in c.S.Clans.Values.Select(M).Where(x => !(bool)x["is_deleted"]).Select(c.S.ClanItem).OrderByDescending(x => N(x["score_sum"])))
        {
            var t = D("clan_id", cl["id"], "name", cl["name"], "icon", cl["icon"], "max_members", cl["max_members"],
                "users_count", cl["users_cnt"], "position", (long)++pos, "rating", cl["score_sum"], "delta", 0L);
            winners[S(cl["id"])] = t;
            if (N(cl["id"]) == N(c.U["clan_id"])) mine = t;
        }
        c.R["clan_tournament_winners"] = winners;
        if (mine != null) c.R["clan_tournament_players_clan"] = new Map(mine);
    }

    // ---- clans ----
    static void ClanInfo(Ctx c, Map cl)
    {
        c.R["user"] = c.S.UserOut(c.P);
        c.R["clan"] = c.S.ClanItem(cl);
        c.R["clan_members"] = (bool)cl["is_deleted"] ? new List<object>() : c.S.ClanMembers(cl);
        if (c.S.ClanOf(c.P) is Map mine && N(mine["id"]) == N(cl["id"])) c.R["clan_user"] = c.S.ClanUser(c.P, cl);
    }

    static void Join(State s, Map p, Map cl, string post, long request)
    {
        string uid = S(User(p)["user_id"]);
        M(cl["members"])[uid] = D("post", post, "request", request, "troops_send", 0L, "troops_recieved", 0L, "donate_data", "", "defeat_time", null);
        User(p)["clan_id"] = cl["id"];
        cl["update_time"] = (long)Now;
    }

    static Map Leader(State s, Map cl) => M(cl["members"]).Where(kv => S(M(kv.Value)["post"]) == "master").Select(kv => s.Player(kv.Key)).FirstOrDefault();

    static void Leave(State s, Map cl, string uid)
    {
        var members = M(cl["members"]);
        if (!members.TryGetValue(uid, out var m)) return;
        members.Remove(uid);
        var p = s.Player(uid);
        if (p != null) { User(p)["clan_id"] = 0L; p["dirty"] = true; }
        if (S(M(m)["post"]) == "master" && members.Count > 0)
        {
            var next = members.Values.Select(M).OrderBy(x => S(x["post"]) == "officer" ? 0 : 1).First();
            next["post"] = "master";
        }
        if (members.Count == 0) cl["is_deleted"] = true;
        cl["update_time"] = (long)Now;
    }

    static void SetPost(Ctx c, string post)
    {
        var cl = c.S.ClanOf(c.P);
        if (cl == null) return;
        var members = M(cl["members"]);
        var me = M(members.GetValueOrDefault(c.Uid));
        var them = M(members.GetValueOrDefault(c.Arg("processed_user_id") ?? ""));
        if (me == null || them == null || S(me["post"]) != "master") return;
        them["post"] = post;
        if (post == "master") me["post"] = "officer";
        cl["update_time"] = (long)Now;
        ClanInfo(c, cl);
    }
}
