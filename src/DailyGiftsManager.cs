/*
 * Keeps per-gift remaining counts loaded from server rows and lets callers read them, consume one,
 * or ask whether any remain. load_data replaces all counts and reset empties them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DailyGiftsManager : Singleton<DailyGiftsManager>
{
    private Dictionary<int, int> gifts_number_by_id = new Dictionary<int, int>();

    public void reset()
    {
        gifts_number_by_id.Clear();
    }

    public void load_data(ArrayList data)
    {
        gifts_number_by_id.Clear();
        foreach (Hashtable decorations_setup in data)
        {
            // Values go through ToString, so numbers or numeric strings both parse; a repeated
            // gift_id keeps the last row.
            int gift_id = int.Parse(decorations_setup["gift_id"].ToString());
            int number = int.Parse(decorations_setup["number"].ToString());

            gifts_number_by_id[gift_id] = number;
        }
    }

    public int get_gift_number(int gift_id)
    {
        // An unknown id reads as 0 rather than throwing.
        return gifts_number_by_id.ContainsKey(gift_id) ? gifts_number_by_id[gift_id] : 0;
    }

    public bool use_gift(int gift_id)
    {
        // Counts at zero are left alone and false is returned, so a count never goes negative.
        if (gifts_number_by_id.ContainsKey(gift_id) && gifts_number_by_id[gift_id] > 0)
        {
            gifts_number_by_id[gift_id]--;
            return true;
        }

        return false;
    }

    public bool is_any_gift_avaliable()
    {
        foreach (KeyValuePair<int, int> entry in gifts_number_by_id)
        {
            if (entry.Value > 0)
            {
                return true;
            }
        }

        return false;
    }
}
