// Stand-in for the game server's player store (players, fields, clans; one JSON file): the real server can't be had.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace GameServer;

using Map = Dictionary<string, object>;

public class State
{
    public const int FieldSize = 44;
    public Map Root;

    public Map Players => M(Root["players"]);
    public Map Clans => M(Root["clans"]);
    public List<object> Records => L(Root["records"]);

    // ---- plain-data helpers ----
    public static Map M(object o) => o as Map;
    public static List<object> L(object o) => o as List<object>;
    public static Map D(params object[] kv) { var m = new Map(); for (int i = 0; i < kv.Length; i += 2) m[(string)kv[i]] = kv[i + 1]; return m; }
    public static string S(object o) => o == null ? null : Convert.ToString(o, CultureInfo.InvariantCulture);

    /// <summary>A number from JSON or from a form value ("12", "12.5", "12,5", "True").</summary>
    public static long N(object o)
    {
        switch (o)
        {
            case null: return 0;
            case long l: return l;
            case int i: return i;
            case double d: return (long)Math.Round(d);
            case bool b: return b ? 1 : 0;
        }
        var s = o.ToString().Trim();
        if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var r)) return r;
        if (double.TryParse(s.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var f)) return (long)Math.Round(f);
        if (bool.TryParse(s, out var bb)) return bb ? 1 : 0;
        return 0;
    }

    public static double F(object o) => o switch
    {
        null => 0,
        double d => d,
        long l => l,
        _ => double.TryParse(o.ToString().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 0,
    };

    public static double Now => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() / 1000.0;

    public long NextId() { long id = N(Root["next_id"]); Root["next_id"] = id + 1; return id; }

    // ---- load / save ----
    public static State Load(string path)
    {
        var st = new State();
        if (File.Exists(path))
        {
            try { st.Root = M(Json.Parse(File.ReadAllText(path))); }
            catch (Exception e) { Console.WriteLine("[server] state file unreadable, starting fresh: " + e.Message); }
        }
        if (st.Root == null)
        {
            st.Root = D("next_id", 1L, "players", new Map(), "clans", new Map(), "records", new List<object>());
            st.SeedBots();
        }
        return st;
    }

    public void Save(string path)
    {
        var dir = Path.GetDirectoryName(Path.GetFullPath(path));
        Directory.CreateDirectory(dir);
        var tmp = path + ".tmp";
        File.WriteAllText(tmp, Json.Write(Root));
        File.Move(tmp, path, true);
    }

    // ---- players ----
    public Map Player(string uid) => uid != null && Players.TryGetValue(uid, out var p) ? M(p) : null;
    public static Map User(Map p) => M(p["user"]);
    public static List<object> Content(Map p) => L(M(p["field"])["content"]);

    public Map FieldObject(Map p, string cls, long x, long y)
    {
        var o = D("id", NextId(), "class", cls, "x", x, "y", y);
        Content(p).Add(o);
        return o;
    }

    /// <summary>A fresh player record (not stored, empty field).</summary>
    public Map NewPlayerData(string uid, string name, bool bot = false)
    {
        double now = Now;
        var user = D("id", NextId(), "user_id", uid, "money", 1000L, "max_money", 2000L, "gold", 500L,
            "level", 1L, "hq_level", 1L, "exp", 0L, "disable_shield", 0L, "rating", 0L, "inventory_size", 20L,
            "color", 0L, "defence_units", null, "name", name, "race", "human", "max_workers", 2L,
            "tutorial_flag", 0L, "clan_id", 0L, "role", 0L, "msg_count", 0L, "last_inbox_time", 0L,
            "register_time", (long)now, "last_payment_time", null, "count_battles", 0L, "counters", "{}");
        var p = D("user", user, "auth_key", Guid.NewGuid().ToString("N"), "seed", 0L, "bot", bot,
            "times", D("shield_end", 0.0, "bonus_1", now, "bonus_2", now, "bonus_3", now, "props", 0.0), // field gifts come after their intervals
            "field", D("width", (long)FieldSize, "height", (long)FieldSize, "content", new List<object>()),
            "items", new List<object>(), "quests", new List<object>(), "upgrades", new List<object>(),
            "pve", new List<object>(), "heroes", new List<object>(), "inbox", new List<object>(),
            "attack_list", new List<object>(), "daily_gifts", new List<object>(), "gifts", new Map(),
            "tutorial_done", false, "dirty", false, "tournament_value", 0L);
        return p;
    }

    public Map NewPlayer(string uid, string name, bool bot)
    {
        var p = NewPlayerData(uid, name, bot);
        Players[uid] = p;
        // The start base: the level-1 human headquarters (4x4) in the middle, a few obstacles around it.
        FieldObject(p, "HumanHg", 20, 20);
        FieldObject(p, "Crag", 12, 14);
        FieldObject(p, "Bush", 28, 12);
        FieldObject(p, "Mushroom1", 15, 29);
        FieldObject(p, "BoletusA", 30, 27);
        FieldObject(p, "Flower", 9, 24);
        return p;
    }

    /// <summary>What a new player's tutorial works with: a camp and an extractor, the two shokers to put in defence, the first battle's damastors, a healing scroll.</summary>
    public void TutorialKit(Map p)
    {
        FieldObject(p, "HumanCamp", 22, 28);
        var ex = FieldObject(p, "HumanExtractor", 24, 17);
        ex["end_time"] = -3600L; ex["end_time_at"] = Now;   // an hour's essence waits to be collected
        L(p["items"]).AddRange(new object[] { D("item_id", 1L, "count", 2L), D("item_id", 158L, "count", 10L), D("item_id", 10011L, "count", 1L) });
    }

    void SeedBots()
    {
        var a = NewPlayer("1000001", "Commander Rex", true);
        Bot(a, 3, 320, 1500);
        FieldObject(a, "HumanGunTurret", 16, 20);
        FieldObject(a, "HumanExtractor", 25, 20);
        FieldObject(a, "HumanBarraks", 20, 14);
        for (int i = 0; i < 6; i++) FieldObject(a, "HumanWall", 18 + i, 25);

        var b = NewPlayer("1000002", "Major Vega", true);
        Bot(b, 5, 540, 1800);
        FieldObject(b, "HumanGunTurret", 16, 18);
        FieldObject(b, "HumanArtileryTurret", 25, 22);
        FieldObject(b, "HumanExtractor", 25, 17);
        FieldObject(b, "HumanCamp", 20, 13);
        FieldObject(b, "HumanClanHall", 14, 23);
        for (int i = 0; i < 8; i++) FieldObject(b, "HumanWall", 17 + i, 26);

        long cid = 1;
        Root["next_clan_id"] = 2L;
        Clans[cid.ToString()] = D("id", cid, "name", "Iron Wolves", "description", "Seeded clan of the stand-in server",
            "icon", 1L, "type", "all", "min_rank", 0L, "max_members", 50L, "medals", "", "update_time", (long)Now,
            "is_deleted", false, "members", D("1000002", D("post", "master", "request", 0L, "troops_send", 0L,
                "troops_recieved", 0L, "donate_data", "", "defeat_time", null)));
        User(b)["clan_id"] = cid;
    }

    static void Bot(Map p, long level, long rating, long money)
    {
        var u = User(p);
        u["level"] = level; u["exp"] = level * 100; u["rating"] = rating; u["money"] = Math.Min(money, N(u["max_money"]));
        p["tutorial_done"] = true;
    }

    // ---- views the client reads ----
    /// <summary>User.from_json_data's keys; times are kept absolute and sent as the client counts them.</summary>
    public Map UserOut(Map p, double viewTime = 0, double attackTime = 0)
    {
        var u = new Map(User(p));
        var t = M(p["times"]);
        double now = Now;
        u["shield_time"] = (long)Math.Max(0, F(t["shield_end"]) - now);
        for (int i = 1; i <= 3; i++) u["bonus_time_" + i] = (long)(now - F(t["bonus_" + i]));
        u["props_time"] = (long)(now - F(t["props"]));
        u["view_time"] = (long)viewTime;
        u["attack_time"] = (long)attackTime;
        return u;
    }

    public static Map FieldOut(Map p) => D("all", true, "width", M(p["field"])["width"], "height", M(p["field"])["height"],
        "content", Content(p).Select(o => (object)Aged(M(o))).ToList());

    /// <summary>An object as sent: an end_time stored with the moment it held (end_time_at) counts down from then.</summary>
    static Map Aged(Map o)
    {
        var r = new Map(o);
        if (r.Remove("end_time_at", out var at)) r["end_time"] = (long)Math.Round(F(r["end_time"]) - (Now - F(at)));
        return r;
    }

    public static Map Patch(params object[] objs) => D("all", false, "width", (long)FieldSize, "height", (long)FieldSize, "content", objs.ToList());

    public Map Clan(long id) => id > 0 && Clans.TryGetValue(id.ToString(), out var c) && !(bool)M(c)["is_deleted"] ? M(c) : null;
    public Map ClanOf(Map p) => Clan(N(User(p)["clan_id"]));

    public Map ClanItem(Map c)
    {
        var members = M(c["members"]);
        long score = members.Keys.Select(Player).Where(x => x != null).Sum(x => N(User(x)["rating"]));
        var r = new Map(c);
        r.Remove("members");
        r["users_cnt"] = (long)members.Values.Count(m => N(M(m)["request"]) == 0);
        r["score_sum"] = score;
        return r;
    }

    public Map ClanUser(Map p, Map clan = null)
    {
        var u = User(p);
        clan ??= ClanOf(p);
        var m = clan == null ? null : M(M(clan["members"]).GetValueOrDefault(S(u["user_id"])));
        return D("id", u["id"], "user_id", u["user_id"], "user_name", u["name"], "user_rank", Math.Max(1L, N(u["level"]) / 5 + 1),
            "level", u["level"], "clan_id", clan?["id"] ?? 0L, "clan_name", clan?["name"], "clan_icon", clan?["icon"] ?? 0L,
            "post", m?["post"] ?? "member", "request", m?["request"] ?? 0L, "donate_data", m?["donate_data"] ?? "",
            "troops_recieved", m?["troops_recieved"] ?? 0L, "troops_send", m?["troops_send"] ?? 0L, "defeat_time", m?["defeat_time"]);
    }

    public List<object> ClanMembers(Map c) => M(c["members"]).Keys.Select(Player).Where(x => x != null).Select(x => (object)ClanUser(x, c)).ToList();

    /// <summary>A short public card of a player (friends, inbox senders, tops, attack log).</summary>
    public Map Card(Map p)
    {
        var u = User(p);
        var c = ClanOf(p);
        var r = D("user_id", u["user_id"], "name", u["name"], "level", u["level"], "rating", u["rating"], "clan_id", c?["id"] ?? 0L);
        if (c != null) { r["clan_name"] = c["name"]; r["clan_icon"] = c["icon"]; }
        return r;
    }

    /// <summary>A message in a player's inbox; the user is told through last_inbox_time and msg_count.</summary>
    public void AddInbox(Map to, Map from, long type, string text, string data)
    {
        var card = Card(from);
        L(to["inbox"]).Add(D("id", NextId(), "type", type, "sender_id", card["user_id"], "name", card["name"], "level", card["level"],
            "text", text ?? "", "data", data ?? "", "time", (long)Now, "new", 1L, "clan_id", card["clan_id"],
            "clan_name", card.GetValueOrDefault("clan_name"), "clan_icon", card.GetValueOrDefault("clan_icon") ?? 0L));
        var u = User(to);
        u["last_inbox_time"] = (long)Now;
        u["msg_count"] = N(u["msg_count"]) + 1;
        to["dirty"] = true;
    }
}
