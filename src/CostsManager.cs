/*
 * Converts between waiting time and gold cost through the piecewise-linear tables
 * SharedConfig.time_ranges and SharedConfig.time_gold_ranges, and maps gold back to seconds with
 * the same tables. The float entry points round seconds up and hand off to the int version. The
 * building and unit variants return 0 first when free upgrades are on and the HQ level is below 4.
 * The remaining helpers turn money into gold by HQ level, seconds into experience, and a PvP
 * result into hero experience.
 */
using UnityEngine;

public class CostsManager
{
    public static int get_gold_for_seconds_bld(float seconds)
    {
        // Buildings are free only for jobs of at most 300 seconds; the unit variant below has no
        // duration limit.
        if ((int)Config.app_user.hq_level < 4 && seconds <= 5 * 60
        && SharedConfig.free_upgrade_enabled) {

            return 0;
        }
        return get_gold_for_seconds (seconds);
    }

    public static int get_gold_for_seconds_units(float seconds)
    {
        if ((int)Config.app_user.hq_level < 4 && SharedConfig.free_upgrade_enabled) {
            return 0;
        }

        return get_gold_for_seconds (seconds);
    }

    public static int get_gold_for_seconds(float seconds)
    {
        // Rounds up, so 4.2 seconds is priced as 5; the int argument selects the table-based
        // overload.
        return get_gold_for_seconds (Mathf.CeilToInt (seconds));
    }

    public static int get_seconds_for_gold(int gold)
    {
        int[] time_gold_ranges = SharedConfig.time_gold_ranges;
        // This default applies when gold reaches or passes every threshold, so the last segment is
        // extended past its end.
        int range_index = time_gold_ranges.Length - 2;

        for (int i = 0; i < time_gold_ranges.Length; ++i) {
            if (time_gold_ranges[i] > gold) {
                range_index = i - 1;
                break;
            }
        }

        // Gold below the first threshold maps to the shortest time.
        if (range_index == -1) {
            return SharedConfig.time_ranges [0];
        }

        float multiplier = (float)(SharedConfig.time_ranges [range_index + 1] - SharedConfig.time_ranges [range_index]) 
            / (time_gold_ranges [range_index + 1] - time_gold_ranges [range_index]);

        // With time 60..3600 and gold 1..20, the multiplier is 3540/19 ≈ 186.3, so 10 gold gives
        // (10-1+1)*186.3 + 60 - 1 ≈ 1922 seconds.
        int result_seconds = Mathf.RoundToInt ((gold - time_gold_ranges [range_index] + 1) * multiplier + SharedConfig.time_ranges [range_index] - 1);

        return result_seconds;
    }

    public static int get_gold_for_seconds(int seconds)
    {
        int result_gold = 0;
        if (seconds <= 0) {
            return 0;
        } else if (seconds <= SharedConfig.time_ranges [0]) {
            return 1;
        } else if (seconds <= SharedConfig.time_ranges [1]) {
            // The divisor is seconds per gold in integer math, so every time span must be at least
            // its gold span; with time 60..3600 and gold 1..20 it is 186, and 1000 seconds costs
            // 940/186 + 1 = 6.
            result_gold = (seconds - SharedConfig.time_ranges [0]) 
                / ((SharedConfig.time_ranges [1] - SharedConfig.time_ranges [0]) / (SharedConfig.time_gold_ranges [1] - SharedConfig.time_gold_ranges [0])) 
                + SharedConfig.time_gold_ranges [0];
        } else if (seconds <= SharedConfig.time_ranges [2]) {
            result_gold = (seconds - SharedConfig.time_ranges [1]) 
                / ((SharedConfig.time_ranges [2] - SharedConfig.time_ranges [1]) / (SharedConfig.time_gold_ranges [2] - SharedConfig.time_gold_ranges [1])) 
                + SharedConfig.time_gold_ranges [1];
        } else {
            // Anything past time_ranges[2] uses the last segment with no upper cap.
            result_gold = (seconds - SharedConfig.time_ranges [2]) 
                / ((SharedConfig.time_ranges [3] - SharedConfig.time_ranges [2]) / (SharedConfig.time_gold_ranges [3] - SharedConfig.time_gold_ranges [2])) 
                + SharedConfig.time_gold_ranges [2];
        }

        // While the temp_instability action runs, the cost is halved and rounded down, so 7
        // becomes 3.
        return Singleton<ActionsManager>.Instance.is_active("temp_instability") ? Mathf.FloorToInt(result_gold / 2f) : Mathf.FloorToInt(result_gold);
    }

    public static int get_gold_for_money(float money)
    {
        // HQ level 1 reads index 0; levels beyond the table reuse its last entry.
        int index = Mathf.Clamp((int)Config.app_user.hq_level - 1, 0, SharedConfig.gold_to_money.Length - 1);
        return Mathf.CeilToInt(money / SharedConfig.gold_to_money [index]);
    }

    public static int get_exp_for_seconds(int seconds)
    {
        // Square root rounded down: 100 seconds gives 10, 99 gives 9.
        return Mathf.FloorToInt(Mathf.Pow(seconds, 0.5f));
    }

    public static int get_hero_exp_for_pvp(int hq_level, int stars)
    {
        // Half the HQ level plus a random pick times stars over three, rounded up; HQ 6, pick 3
        // and 2 stars give 3 + 2 = 5.
        int exp = Mathf.CeilToInt(hq_level * 0.5f + Config.reward_manager.get_random_in_interval(1, hq_level) * stars / 3f);

        if (Singleton<ActionsManager>.Instance.is_active("heroweek")) {
            exp *= 2;
        }

        return exp;
    }
}
