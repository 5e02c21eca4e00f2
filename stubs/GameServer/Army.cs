// Stand-in for the game server's army commands (training, research, heroes, defence): the real server can't be had.
// It keeps what the client computes (UnitsFactoryBase, UpgradesLaboratoryBase, HeroesManager) with the game's own costs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer;

using Map = Dictionary<string, object>;
using static State;

public static class Army
{
    /// <summary>Applies a reward-table drop to the user's money and gold (money held under max_money, as RewardManager does).</summary>
    static void Pay(Ctx c, Dictionary<string, long> drop)
    {
        if (drop.TryGetValue("money", out var m)) c.U["money"] = Math.Clamp(N(c.U["money"]) + m, 0, Math.Max(N(c.U["max_money"]), N(c.U["money"])));
        if (drop.TryGetValue("gold", out var g)) c.U["gold"] = Math.Max(0, N(c.U["gold"]) + g);
    }

    static Map Find(object list, string key, long id) => L(list).Select(M).FirstOrDefault(x => N(x[key]) == id);

    public static void AddItem(Map p, long id, long delta)
    {
        var it = Find(p["items"], "item_id", id);
        if (it == null) L(p["items"]).Add(it = D("item_id", id, "count", 0L));
        it["count"] = Math.Max(0, N(it["count"]) + delta);
    }

    static Map Upgrade(Map p, long id, bool add)
    {
        var u = Find(p["upgrades"], "upgrade_id", id);
        if (u == null && add) L(p["upgrades"]).Add(u = D("upgrade_id", id, "level", 0L, "skill_index", 0L));
        return u;
    }

    static List<long[]> Queue(Map o) => (S(o.GetValueOrDefault("extra_input")) ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)
        .Select(x => x.Split(':').Select(long.Parse).ToArray()).ToList();

    static void SetQueue(Map o, List<long[]> q, double tm, bool restart)
    {
        q.RemoveAll(x => x[1] <= 0);
        o["extra_input"] = string.Join(",", q.Select(x => x[0] + ":" + x[1]));
        if (!restart) return;
        o["end_time"] = q.Count == 0 ? 0L : GameData.Get<int>(GameData.Call<object>("Shoppables", "get_by_id", (int)q[0][0]), "stage_length");
        o["end_time_at"] = tm;
    }

    static bool Lab(Map o) => GameData.Is(S(o["class"]), "UpgradesLaboratoryBase");
    static bool Factory(Map o) => GameData.Is(S(o["class"]), "UnitsFactoryBase");

    static void With(Ctx c, Action<Map> f)
    {
        var o = Content(c.P).Select(M).FirstOrDefault(x => N(x["id"]) == c.Num("object_id"));
        if (o != null) f(o);
    }

    public static void StartProduce(Ctx c) => With(c, o =>
    {
        long id = c.Num("item_id");
        if (Lab(o))
        {
            var up = GameData.Call<object>("UpgradesList", "get_by_id", (int)id);
            long level = N(Upgrade(c.P, id, false)?["level"]);
            Pay(c, GameData.Drop(up, "create_" + level));
            o["extra_input"] = S(id);
            o["end_time"] = (long)(int)(up?.GetType().GetMethod("get_total_stage_length").Invoke(up, new object[] { (int)level + 1 }) ?? 0);
            o["end_time_at"] = c.Tm;
        }
        else if (Factory(o))
        {
            Pay(c, GameData.Drop(GameData.Call<object>("Shoppables", "get_by_id", (int)id), "create_" + c.Num("l")));
            var q = Queue(o);
            var e = q.FirstOrDefault(x => x[0] == id);
            if (e != null) e[1]++; else q.Add(new[] { id, 1L });
            SetQueue(o, q, c.Tm, q.Count == 1 && q[0][1] == 1);
        }
    });

    public static void CancelProduce(Ctx c) => With(c, o =>
    {
        var q = Queue(o);
        int i = (int)c.Num("index");
        if (i < 0 || i >= q.Count) return;
        Pay(c, GameData.Drop(GameData.Call<object>("Shoppables", "get_by_id", (int)q[i][0]), "cancel_" + c.Num("l")));
        q[i][1]--;
        SetQueue(o, q, c.Tm, i == 0 && q.Count > 0 && q[0][1] == 0);
    });

    /// <summary>A unit made (the client sends it once its time is up and the camps have room) or a research done.</summary>
    public static void Tick(Ctx c) => With(c, o =>
    {
        if (Lab(o)) { Research(c, o, true); return; }
        if (!Factory(o)) return;
        var q = Queue(o);
        if (q.Count == 0) return;
        var unit = GameData.Call<object>("Shoppables", "get_by_id", (int)q[0][0]);
        if (c.A.ContainsKey("total_capacity") && c.Num("current_size") + GameData.Get<int>(unit, "size") > c.Num("total_capacity")) return;
        AddItem(c.P, q[0][0], 1);
        q[0][1]--;
        SetQueue(o, q, c.Tm, true);
    });

    /// <summary>A research done, with the exp of the level's time (UpgradesLaboratoryBase.process_local_tick/finish_produce).</summary>
    static void Research(Ctx c, Map o, bool tick)
    {
        if (string.IsNullOrEmpty(S(o.GetValueOrDefault("extra_input")))) return;
        long id = N(o["extra_input"]);
        var up = GameData.Call<object>("UpgradesList", "get_by_id", (int)id);
        var old = Upgrade(c.P, id, false);
        int level = old != null ? (int)N(old["level"]) + 1 : 1;
        if (tick && old != null && level >= GameData.Get<int>(up, "max_level")) level = GameData.Get<int>(up, "max_level") - 1;
        var u = Upgrade(c.P, id, true);
        u["level"] = N(u["level"]) + 1;
        Commands.Exp(c, (int)(up?.GetType().GetMethod("get_total_stage_length").Invoke(up, new object[] { level }) ?? 0));
        o["extra_input"] = ""; o["end_time"] = 0L; o.Remove("end_time_at");
    }

    /// <summary>Finishing with gold: a research ends; a factory's queue goes into the camps as far as their free room goes.</summary>
    public static void FinishProduce(Ctx c) => With(c, o =>
    {
        if (Lab(o)) { Research(c, o, false); return; }
        if (!Factory(o) || !c.A.ContainsKey("free_count")) return;
        long free = c.Num("free_count");
        var q = Queue(o);
        foreach (var e in q)
        {
            long size = Math.Max(1, GameData.Get<int>(GameData.Call<object>("Shoppables", "get_by_id", (int)e[0]), "size"));
            for (; e[1] > 0 && free >= size; e[1]--, free -= size) AddItem(c.P, e[0], 1);
            if (e[1] != 0) break;
        }
        SetQueue(o, q, c.Tm, true);
    });

    public static void Boost(Ctx c) => With(c, o =>
    {
        Pay(c, GameData.Drop(GameData.Class(S(o["class"])), "boost"));
        o["end_boost_time"] = (long)c.Tm + GameData.Static<int>("SharedConfig", "barracks_boost_time");
    });

    public static void SelectSkills(Ctx c)
    {
        if (Json.Parse(c.Arg("upgrades") ?? "{}") is not Map m) return;
        foreach (var kv in m)
            if (Upgrade(c.P, N(kv.Key), false) is Map u) u["skill_index"] = N(kv.Value);
    }

    static Map Hero(Ctx c) => Find(c.P["heroes"], "hero_id", c.Num("hero_id"));

    public static void CreateHero(Ctx c)
    {
        if (Hero(c) == null) Pay(c, GameData.Drop(GameData.Call<object>("Shoppables", "get_by_id", (int)c.Num("hero_id")), "create"));
    }

    public static void UpgradeHero(Ctx c)
    {
        if (Hero(c) is not Map h) return;
        var bc = GameData.Call<object>("Shoppables", "get_by_id", (int)N(h["hero_id"]));
        Pay(c, GameData.Drop(GameData.Call<object>("UpgradesList", "get_by_id", GameData.Get<int>(bc, "upgrade_id")), "create_" + (N(h["level"]) - 1)));
        // HeroesManager.process_local_upgrade_hero: the hero's exp is set to its level's threshold (HeroItem.get_exp_for_level).
        var exps = GameData.Param<int[]>(bc, "_levels");
        if (exps != null && exps.Length > 0) h["exp"] = (long)exps[Math.Min(N(h["level"]), exps.Length - 1)];
        h["level"] = N(h["level"]) + 1;
    }

    public static void HealHero(Ctx c)
    {
        c.U["gold"] = Math.Max(0, N(c.U["gold"]) - Math.Max(0, c.Num("gold")));
        if (Hero(c) is Map h) { h["time"] = 0L; h.Remove("time_at"); }
    }

    /// <summary>A power-up attempt (HeroesManager.process_local_powerup_hero): relics bought with gold if asked, one attempt's
    /// relics spent, and the roll the client made with RewardManager.random_in_interval at the request's seed.</summary>
    public static void PowerupHero(Ctx c)
    {
        if (Hero(c) is not Map h) return;
        var relic = GameData.Call<object>("ObjectBase", "class_baseclass_from_name", "AncientHeroScroll");
        long relicId = GameData.Get<int>(relic, "class_id"), buy = c.Num("count_to_buy");
        var costs = GameData.Static<object>("SharedConfig", "hero_powerup_costs");
        if (buy > 0)
        {
            var d = GameData.Drop(relic, "create");
            Pay(c, d.ToDictionary(kv => kv.Key, kv => kv.Value * buy));
            AddItem(c.P, relicId, d.GetValueOrDefault("AncientHeroScroll") * buy);
        }
        AddItem(c.P, relicId, GameData.RewardDrop(costs, "create_0").GetValueOrDefault("AncientHeroScroll"));
        int seed = (int)c.Num("seed"), roll = Math.Abs(unchecked((512516 + (int)N(c.U["id"])) * seed + 12345) & 251251689) % 101;
        var chance = GameData.Static<int[]>("SharedConfig", "hero_powerup_chance") ?? new[] { 0 };
        long pow = N(h["powerup"]), spent = N(h["upgrades_spent"]);
        if (roll > chance[Math.Min(pow, chance.Length - 1)]) return;
        long need = Math.Abs(GameData.RewardDrop(costs, "create_" + pow).GetValueOrDefault("AncientHeroScroll"));
        if (need == 0) return;
        if (spent + 1 >= need) { h["upgrades_spent"] = 0L; h["powerup"] = pow + 1; }
        else h["upgrades_spent"] = spent + 1;
    }

    /// <summary>save_defence's heroes: "hero_id:x:y" for a defender, "hero_id:" for one that isn't.</summary>
    public static void SaveHeroes(Ctx c)
    {
        foreach (var part in (c.Arg("heroes") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
        {
            int i = part.IndexOf(':');
            var h = i > 0 ? Find(c.P["heroes"], "hero_id", N(part[..i])) : null;
            if (h != null) h["defence"] = part[(i + 1)..];
        }
    }
}
