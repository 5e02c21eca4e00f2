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
    static readonly Random Rnd = new Random();

    public static readonly Dictionary<string, Action<Ctx>> Table = new Dictionary<string, Action<Ctx>>
    {
        // ---- session ----
        ["login"] = Login,
        ["sync"] = c => { if ((bool)c.P["dirty"]) { c.R["user"] = c.S.UserOut(c.P); c.P["dirty"] = false; } },
        ["flush"] = c => { if ((bool)c.P["dirty"]) { c.R["user"] = c.S.UserOut(c.P); c.P["dirty"] = false; } },
        ["exit"] = c => Record(c, "exit"),
        ["log_client_error"] = c => { Record(c, "client_error"); Console.WriteLine($"[client error] {c.Uid}: {c.Arg("error")}"); },
        ["track_session_event"] = Accept, ["user_mob_token"] = c => c.U["token"] = c.Arg("token"),
        ["try_integrate"] = Accept, ["confirm_integrate"] = Accept,

        // ---- own user ----
        ["set_name"] = c => c.U["name"] = c.Arg("name"),
        ["set_color"] = c => c.U["color"] = c.Num("color"),
        ["set_disable_shield"] = c => c.U["disable_shield"] = c.Num("disable_shield"),
        ["update_tutorial_flag"] = c => { c.U["tutorial_flag"] = c.Num("tutorial_flag"); c.R["user"] = c.S.UserOut(c.P); },
        ["tutorial_complite"] = c => { c.P["tutorial_done"] = true; c.R["user"] = c.S.UserOut(c.P); },
        ["training_attack_tutorial_flag"] = c => c.P["training_tutorial_done"] = true,
        ["save_defence"] = c =>
        {
            string u = c.Arg("units");
            c.U["defence_units"] = string.IsNullOrEmpty(u) ? null : u;
            c.P["defence_heroes"] = c.Arg("heroes");
            c.R["user"] = c.S.UserOut(c.P);
        },
        ["update_selected_skills"] = c => c.P["selected_skills"] = c.Arg("upgrades"),
        ["buy_money"] = c =>
        {
            c.U["money"] = Math.Min(N(c.U["max_money"]), N(c.U["money"]) + Math.Max(0, c.Num("money")));
            c.R["user"] = c.S.UserOut(c.P);
        },
        ["buy_inventory_slots"] = Accept,
        ["pick_daily_bonus"] = c =>
        {
            var k = c.Arg("key") ?? "";
            if (k.StartsWith("bonus_")) M(c.P["times"])[k] = c.Tm;
        },
        ["cheat_action"] = Cheat,
        ["fix_field_objects"] = Accept, ["fix_capacity"] = Accept,

        // ---- field ----
        ["create"] = c => Create(c, c.Arg("class")),
        ["create_prop"] = c => { M(c.P["times"])["props"] = Now; Create(c, c.Arg("class")); },
        ["create_ny_spruce"] = c => { Create(c, "NySpruce"); },
        ["move"] = c => WithObject(c, o => { o["x"] = c.Num("new_x"); o["y"] = c.Num("new_y"); }),
        ["remove"] = c => WithObject(c, o => Content(c.P).Remove(o)),
        ["cancel_construction"] = c => WithObject(c, o =>
        {
            if (c.Num("upgrade") == 0) Content(c.P).Remove(o);
            else { o["input"] = 0L; o["end_time"] = 0L; }
        }),
        ["finish_build"] = PayGold, ["speedup"] = c => c.U["gold"] = 0L, // the client spends all gold on it ["heal_hero"] = PayGold,
        ["finish_produce"] = c =>
        {
            PayGold(c);
            if (c.A.ContainsKey("input")) WithObject(c, o => o["input"] = c.Arg("input"));
        },
        ["upgrade"] = Accept, ["try_upgrade"] = Accept, ["tick"] = Accept, ["pick"] = Accept, ["friend_pick"] = Accept,
        ["boost"] = Accept, ["charge"] = Accept, ["start_produce"] = Accept, ["cancel_produce"] = Accept,
        ["use_item_on_object"] = Accept, ["try_drop"] = Accept, ["add_gold"] = Accept, ["add_workers"] = Accept,
        ["buy_shield"] = Accept, ["buy_scroll"] = Accept, ["remove_extra_items"] = Accept, ["use_item"] = Accept,
        ["remove_item"] = Accept, ["levelup"] = Accept, ["inc_quest"] = Accept, ["quest_accept"] = Accept,
        ["quest_complete"] = Accept, ["quest_reward"] = Accept, ["quest_skip"] = Accept,
        ["upgrade_hero"] = Accept, ["lvlup_hero"] = Accept, ["powerup_hero"] = Accept,
        ["create_hero"] = c =>
        {
            long id = c.Num("hero_id");
            var heroes = L(c.P["heroes"]);
            if (heroes.Any(h => N(M(h)["hero_id"]) == id)) return;
            var hero = D("hero_id", id, "level", 1L, "exp", 0L, "time", 0L, "defence", "", "flag", 0L, "powerup", 0L, "upgrades_spent", 0L, "name", "");
            heroes.Add(hero);
            c.R["new_hero"] = new Map(hero);
            c.R["user"] = c.S.UserOut(c.P);
        },

        // ---- attacks ----
        ["get_random_user"] = c => Opponent(c, Pick(c), PreviewTime, false),
        ["get_fake_pvp_user"] = c => Opponent(c, Pick(c), PreviewTime, true),
        ["attack_user"] = c => Opponent(c, c.S.Player(c.Arg("attack_user_id")), PreviewTime, false),
        ["view_user"] = c => Opponent(c, c.S.Player(c.Arg("view_user_id")), ViewTime, false),
        ["training_attack"] = c => { c.U["last_training_time"] = (long)Now; Opponent(c, c.S.Player(c.Arg("attacked_user_id")), PreviewTime, false); },
        ["revenge_user"] = c =>
        {
            var log = L(c.P["attack_list"]).Select(M).FirstOrDefault(a => N(a["id"]) == c.Num("id"));
            if (log != null) { log["revenged"] = 1L; c.R["revenge_upd"] = new Map(log); }
            Opponent(c, log == null ? null : c.S.Player(S(M(log["opponent"])["user_id"])), PreviewTime, false);
        },
        ["get_pve_user"] = PveUser,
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
            c.S.AddInbox(f, c.P, 1, "", c.Arg("gift_id") ?? "");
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
        ["chat_ban"] = c => Record(c, "chat_ban"),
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
            mine["troops_send"] = N(mine["troops_send"]) + 1;
            theirs["troops_recieved"] = N(theirs["troops_recieved"]) + 1;
            string d = S(theirs["donate_data"]);
            theirs["donate_data"] = (string.IsNullOrEmpty(d) ? "" : d + ",") + c.Num("item_id") + ":" + c.Num("level");
            to["dirty"] = true;
        },

        // ---- billing: never paid here ----
        ["create_transaction"] = c =>
        {
            Record(c, "transaction_refused");
            c.R["error"] = "billing is not available on this server; the transaction is not paid";
        },
    };

    static void Accept(Ctx c) { }

    static void Record(Ctx c, string what)
    {
        var r = D("what", what, "user_id", c.Uid, "time", (long)Now);
        foreach (var kv in c.A) if (kv.Key != "sig") r[kv.Key] = kv.Value;
        c.S.Records.Add(r);
        if (c.S.Records.Count > 500) c.S.Records.RemoveAt(0);
    }

    static List<object> Copy(object list) => L(list).Select(x => x is Map m ? (object)new Map(m) : x).ToList();

    static void Login(Ctx c)
    {
        var p = c.P;
        p.Remove("target");
        p["dirty"] = false;
        c.R["auth_data"] = D("user_id", c.Uid, "auth_key", p["auth_key"]);
        c.R["user"] = c.S.UserOut(p);
        c.R["field"] = FieldOut(p);
        foreach (var k in new[] { "items", "quests", "upgrades", "pve", "heroes", "inbox", "daily_gifts", "attack_list" })
            c.R[k] = Copy(p[k]);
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
        long cost = Math.Abs(c.Num("cost"));
        c.U["money"] = Math.Max(0, N(c.U["money"]) - cost);
        c.R["user"] = c.S.UserOut(c.P);
        c.R["field"] = Patch(new Map(o));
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
        User(bot)["money"] = entry != null ? N(entry["money"]) : 1000L;
        c.S.FieldObject(bot, "GallarHgTutorial", 20, 20);
        c.S.FieldObject(bot, "GallarGunTurret", 16, 21);
        c.S.FieldObject(bot, "GallarExtractor", 25, 21);
        c.P["target"] = "pve_" + level;
        c.R["user"] = c.S.UserOut(c.P);
        c.R["current_user"] = c.S.UserOut(bot, PreviewTime, 0);
        c.R["field"] = FieldOut(bot);
        c.R["current_user_heroes"] = new List<object>();
    }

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
        if (e == null) list.Add(e = D("level_id", level, "stars", 0L, "completed", 0L, "money", 0L, "friends", ""));
        e["money"] = Math.Max(0, N(e["money"]) - stolen);
        if (percents >= 50 || hq == 1) e["completed"] = 1L;
        e["stars"] = Math.Max(N(e["stars"]), Stars(percents, hq));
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
        if (type == 7 && c.S.ClanOf(c.P) == null && c.S.Clan(N(m["data"])) is Map cl) Join(c.S, c.P, cl, "member", 0);
        if (type == 6 && sender != null && c.S.ClanOf(c.P) is Map mycl)
        {
            var mm = M(M(mycl["members"]).GetValueOrDefault(S(m["sender_id"])));
            if (mm != null) { mm["request"] = 0L; sender["dirty"] = true; c.S.AddInbox(sender, c.P, 12, S(mycl["name"]), S(mycl["id"])); }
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
            .Select(p => { var card = c.S.Card(p); card["value"] = N(p.GetValueOrDefault("tournament_value")); card["delta"] = 0L; card["place"] = (long)++place; return (object)card; })
            .ToList();
        c.R["user_tournament_data"] = D("value", N(c.P.GetValueOrDefault("tournament_value")));
    }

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
