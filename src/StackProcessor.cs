using System;
using System.Collections;

/// <summary>
/// Merges stackable commands before a batch is sent: RequestQueue finds stack_&lt;command&gt;(first,
/// next) by reflection. When next can be folded into first, first takes the merged data and next
/// is marked invalid, so the queue drops it.
/// </summary>
public static class StackProcessor
{
    public static void stack_use_item(RequestData first, RequestData next)
    {
        if (!same(first, next, "item_id"))
            return;
        first.data["item_count"] = count(first, "item_count") + count(next, "item_count");
        next.invalid = true;
    }

    public static void stack_inc_quest(RequestData first, RequestData next)
    {
        if (!same(first, next, "quest_id") || !same(first, next, "counter") || !same(first, next, "inc_type"))
            return;
        if ((string)first.data["inc_type"] == QuestBase.EVENT_TYPE_SET)
            first.data["count"] = next.data["count"];
        else
            first.data["count"] = count(first, "count") + count(next, "count");
        next.invalid = true;
    }

    private static bool same(RequestData a, RequestData b, string key)
    {
        return object.Equals(a.data[key] == null ? null : a.data[key].ToString(), b.data[key] == null ? null : b.data[key].ToString());
    }

    private static int count(RequestData r, string key)
    {
        return r.data.ContainsKey(key) ? Convert.ToInt32(r.data[key]) : 1;
    }
}
