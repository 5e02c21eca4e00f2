/*
 * Reads JSON-decoded Hashtables with no check on their shape: each section accessor uses an
 * as-cast, so a missing key or a value of another type gives null, while a null h throws. Counters
 * are read through Convert.ToInt64, so both strings and floating-point JSON numbers work, and a
 * missing counter reads as 0. Writes go back into the user section as boxed long values.
 */
using System;
using System.Collections;

/// <summary>
/// Accessors into a server JSON answer (or the local turbo copy made by Scene.to_json_data):
/// the top-level sections and the user's resource counters.
/// </summary>
public static class RtsHash
{
    /// <summary>
    /// A null table, a missing key and a stored null all give default_value; any other value goes
    /// through its ToString.
    /// </summary>
    public static string get_string(Hashtable h, string key, string default_value = "")
    {
        if (h == null || h[key] == null)
            return default_value;
        return h[key].ToString();
    }

    public static Hashtable user(Hashtable h) { return h["user"] as Hashtable; }
    public static Hashtable current_user(Hashtable h) { return h["current_user"] as Hashtable; }
    public static Hashtable field(Hashtable h) { return h["field"] as Hashtable; }
    public static Hashtable clan_list(Hashtable h) { return h["clan_list"] as Hashtable; }
    public static ArrayList pve(Hashtable h) { return h["pve"] as ArrayList; }
    public static ArrayList upgrades(Hashtable h) { return h["upgrades"] as ArrayList; }
    public static ArrayList current_upgrades(Hashtable h) { return h["current_upgrades"] as ArrayList; }
    public static ArrayList heroes(Hashtable h) { return h["heroes"] as ArrayList; }
    public static ArrayList quests(Hashtable h) { return h["quests"] as ArrayList; }
    public static ArrayList items(Hashtable h) { return h["items"] as ArrayList; }
    public static ArrayList friends(Hashtable h) { return h["friends"] as ArrayList; }
    public static ArrayList inbox(Hashtable h) { return h["inbox"] as ArrayList; }
    public static ArrayList attack_list(Hashtable h) { return h["attack_list"] as ArrayList; }
    public static ArrayList messages(Hashtable h) { return h["messages"] as ArrayList; }

    /// <summary>
    /// Never returns null: a missing field section or content list gives a new empty ArrayList.
    /// </summary>
    public static IList field_content(Hashtable h)
    {
        Hashtable f = field(h);
        return (f != null ? f["content"] as IList : null) ?? new ArrayList();
    }

    /// <summary>True when the field section is the whole field, not a patch.</summary>
    public static bool is_all_field(Hashtable h)
    {
        Hashtable f = field(h);
        // Convert.ToBoolean accepts a bool, a number (non-zero is true) or a "true"/"false" string
        // in any letter case.
        return f != null && f["all"] != null && Convert.ToBoolean(f["all"]);
    }

    public static long get_user_money(Hashtable h) { return user_value(h, "money"); }
    public static long get_user_max_money(Hashtable h) { return user_value(h, "max_money"); }
    public static int get_user_gold(Hashtable h) { return (int)user_value(h, "gold"); }
    public static int get_user_level(Hashtable h) { return (int)user_value(h, "level"); }
    public static int get_user_hq_level(Hashtable h) { return (int)user_value(h, "hq_level"); }

    public static void set_user_money(Hashtable h, long value) { user(h)["money"] = value; }
    public static void add_user_money(Hashtable h, long delta) { add_user_value(h, "money", delta); }
    public static void add_user_gold(Hashtable h, long delta) { add_user_value(h, "gold", delta); }
    public static void add_user_exp(Hashtable h, long delta) { add_user_value(h, "exp", delta); }

    /// <summary>
    /// Invariant culture keeps string parsing the same on every device locale; a double such as
    /// 12.5 is rounded to even, giving 12.
    /// </summary>
    private static long user_value(Hashtable h, string key)
    {
        Hashtable u = user(h);
        if (u == null || u[key] == null)
            return 0;
        return Convert.ToInt64(u[key], System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The sum is stored as a long, whatever type the old value had: money 100 read from JSON plus
    /// a delta of 50 stores 150L. A missing user section throws, because the indexer is then set on
    /// null.
    /// </summary>
    private static void add_user_value(Hashtable h, string key, long delta)
    {
        user(h)[key] = user_value(h, key) + delta;
    }
}
