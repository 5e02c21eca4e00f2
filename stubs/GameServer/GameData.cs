// Stand-in for the game server's copy of the game's class data (costs, build times, what a class turns into): the real
// server shares it with the client, so this one reads it from the game's own assembly (Game.dll, the client's classes).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GameServer;

public static class GameData
{
    static Assembly game;

    static Assembly Game
    {
        get
        {
            if (game != null) return game;
            game = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetName().Name == "Game");
            try { game ??= Assembly.Load("Game"); } catch (Exception) { }
            return game;
        }
    }

    /// <summary>A class's Baseclass (its static _base_class), or null when the class or the game's data is unknown.</summary>
    public static object Class(string name) =>
        string.IsNullOrEmpty(name) ? null : Game?.GetType(name + "Base")?.GetField("_base_class", BindingFlags.Public | BindingFlags.Static)?.GetValue(null);

    /// <summary>A property of a Baseclass (cost_money, cost_gold, produce, stage_length, level, class_id, item_name...).</summary>
    public static T Get<T>(object bc, string prop) => bc == null ? default : (T)bc.GetType().GetProperty(prop).GetValue(bc);

    /// <summary>A class's own data value (Baseclass.get_param: "_restart_time", "_levels"...), or default when unknown.</summary>
    public static T Param<T>(object bc, string key) => bc == null ? default : (T)bc.GetType().GetMethod("get_param").MakeGenericMethod(typeof(T)).Invoke(bc, new object[] { key, default(T) });

    /// <summary>A static method of a game class (Shoppables.get_by_id, UpgradesList.get_by_id...), or default when unknown.</summary>
    public static T Call<T>(string type, string method, params object[] args)
    {
        try { return (T)Game?.GetType(type)?.GetMethod(method, BindingFlags.Public | BindingFlags.Static)?.Invoke(null, args); }
        catch (Exception) { return default; }
    }

    /// <summary>A static field of a game class (SharedConfig.barracks_boost_time...), or default when unknown.</summary>
    public static T Static<T>(string type, string name)
    {
        try { return (T)Game?.GetType(type)?.GetField(name, BindingFlags.Public | BindingFlags.Static)?.GetValue(null); }
        catch (Exception) { return default; }
    }

    /// <summary>Whether a field class (HumanBarraks...) is, or derives from, the game class named.</summary>
    public static bool Is(string cls, string baseName)
    {
        for (var t = string.IsNullOrEmpty(cls) ? null : Game?.GetType(cls); t != null; t = t.BaseType)
            if (t.Name == baseName) return true;
        return false;
    }

    /// <summary>The fixed amounts an action of a class's reward table gives (costs are negative): "create_0" -> {money: -50};
    /// with the command, its rolled amounts too, rolled as the client rolled them.</summary>
    public static Dictionary<string, long> Drop(object bc, string action, Ctx c = null) => RewardDrop(bc?.GetType().GetProperty("costs")?.GetValue(bc), action, c);

    /// <summary>The same for a RewardData of the game's config (SharedConfig.shields[key]["reward"]...). A rolled roll
    /// (RewardRoll.process_drop) takes RewardManager.random_in_interval(0, roll) at the seed the command carries.</summary>
    public static Dictionary<string, long> RewardDrop(object costs, string action, Ctx c = null)
    {
        var r = new Dictionary<string, long>();
        var act = costs?.GetType().GetMethod("get_action").Invoke(costs, new object[] { action });
        if (act?.GetType().GetField("rolls").GetValue(act) is not Array rolls) return r;
        foreach (var roll in rolls)
        {
            int n = Convert.ToInt32(roll.GetType().GetField("_roll", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(roll));
            if (n != 0)
            {
                if (c == null) continue;
                int rand = Random(c, 0, n, true);
                foreach (var it in (Array)roll.GetType().GetField("_items", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(roll))
                    if (rand >= Field(it, "min") && rand <= Field(it, "max")) r[(string)it.GetType().GetField("item_name").GetValue(it)] = Field(it, "q");
                continue;
            }
            foreach (System.Collections.DictionaryEntry e in (System.Collections.Hashtable)roll.GetType().GetMethod("process_drop").Invoke(roll, null))
                r[e.Key.ToString()] = r.GetValueOrDefault(e.Key.ToString()) + Convert.ToInt64(e.Value);
        }
        return r;
    }

    /// <summary>RewardManager.random_in_interval(min, max) at the command's seed and the player's id, as the client rolled it;
    /// the seed moves on when move is set (get_random_in_interval leaves it).</summary>
    public static int Random(Ctx c, int min, int max, bool move)
    {
        int r = Math.Abs(unchecked((512516 + (int)State.N(c.U["id"])) * c.Seed + 12345) & 251251689) % (max - min + 1) + min;
        if (move) c.Seed++;
        return r;
    }

    static int Field(object item, string field) => (int)item.GetType().GetField(field).GetValue(item);
}
