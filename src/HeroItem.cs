/*
 * Keeps one player's hero record: experience, level, power-up grade, resting time and defence
 * assignment. The record is built from a server hashtable and written back as one. Level limits
 * and experience thresholds come from the _levels array of the hero's shop class, which is looked
 * up once when the record is parsed. A power-up rolls a chance based on the current grade, then
 * counts successful rolls until the scroll amount in the reward table is reached. Healing a
 * resting hero goes through a gold confirmation dialog that queues a heal_hero command.
 */
using System.Collections;
using UnityEngine;
using JsonFx.Json;
public class HeroItem
{
    public HeroItem()
    {
    }
    private enum Flags
    {
        NoSafePowerUp = 1,
    }
    private PInt exp;
    private PInt level;
    private PInt powerup;
    private int hero_id;
    private float rest_time;
    private string defence;
    private string hero_name;
    private int flag;
    private int m_upgradesSpent;
    private Baseclass baseclass;

    public int UpgradesSpent
    {
        get
        {
            return m_upgradesSpent;
        }
    }

    public int HeroId
    {
        get
        {
            return this.hero_id;
        }
        set
        {
            this.hero_id = value;
        }
    }

    public int Exp
    {
        get
        {
            return (int)this.exp;
        }
        set
        {
            this.exp = value;
        }
    }

    public int Level
    {
        get
        {
            return (int)this.level;
        }
        set
        {
            this.level = value;
        }
    }

    public float RestingTime
    {
        get
        {
            return this.rest_time;
        }
        set
        {
            this.rest_time = value;
        }
    }

    public Baseclass BaseClass
    {
        get
        {
            return baseclass;
        }
    }

    public string Defence
    {
        get
        {
            return defence;
        }
        set
        {
            defence = value;
        }
    }

    public bool CanUpgrade
    {
        get
        {
            // Compares against the experience threshold at index Level: with _levels {100, 300,
            // 600} and Level 1, Exp must reach 300; at Level 3 the hero is at max and cannot
            // upgrade.
            return (!is_max_level() && Exp >= get_exp_for_level(Level));
        }
    }

    public int PowerUp
    {
        get
        {
            return (int)powerup;
        }
        set
        {
            powerup = value;
        }
    }

    public string HeroShortName
    {
        get
        {
            return hero_name;
        }
    }

    public string HeroName
    {
        get
        {
            return LanguageManager.get_key("hero_rank") + " " + hero_name;
        }
    }

    /// <summary>
    /// The keys match those read by from_json_data, except name and upgrades_spent, which are not
    /// written; resting time goes out under "time".
    /// </summary>
    public Hashtable to_json_data()
    {
        var dict = new Hashtable();
        dict["hero_id"] = hero_id;
        dict["exp"] = exp;
        dict["level"] = level;
        dict["time"] = rest_time;
        dict["defence"] = defence;
        dict["powerup"] = powerup;
        dict["flag"] = flag;
        return dict;
    }

    public static HeroItem from_json_data(Hashtable data)
    {
        // Every value is turned into a string and parsed, so both numbers and numeric strings are
        // accepted; a missing required key throws.
        HeroItem result = new HeroItem();
        result.HeroId = int.Parse(data["hero_id"].ToString());
        result.Exp = int.Parse(data["exp"].ToString());
        result.Level = int.Parse(data["level"].ToString());
        result.RestingTime = float.Parse(data["time"].ToString());
        result.PowerUp = int.Parse(data["powerup"].ToString());
        result.hero_name = data["name"].ToString();
        result.defence = data["defence"].ToString();
        result.flag = int.Parse(data["flag"].ToString());
        // Putting "0" in front lets a missing upgrades_spent parse as 0, while "5" becomes "05"
        // and parses as 5.
        result.m_upgradesSpent = int.Parse("0" + data["upgrades_spent"]);

        // Must run after HeroId is set, because the shop lookup uses it and the level methods
        // depend on its result.
        result.baseclass = Shoppables.get_by_id(result.hero_id);

        return result;
    }

    public bool is_max_level()
    {
        int[] exps = baseclass.get_param<int[]>("_levels");
        // A level equal to the array length counts as max, so with three _levels entries, only
        // levels 0 to 2 can still upgrade.
        return Level >= exps.Length;
    }

    public int get_exp_for_level(int level)
    {
        int[] exps = baseclass.get_param<int[]>("_levels");
        // An index past the end is clamped to the last entry: with five thresholds, level 7 reads
        // exps[4].
        return exps[level > exps.Length - 1 ? exps.Length - 1 : level];
    }

    public bool is_resting
    {
        get
        {
            return RestingTime > 0;
        }
    }

    public bool is_inDefence
    {
        get
        {
            return !string.IsNullOrEmpty(defence);
        }
    }

    public bool ExecutePowerUp()
    {
        if (IsSuccecfullPowerUp)
        {
            // The reward table entry for the current grade gives the number of successful rolls
            // the next grade costs, taken as the absolute value of its AncientHeroScroll amount.
            var drop = Config.reward_manager.get_drop("create_" + PowerUp, SharedConfig.hero_powerup_costs, 1.0f);
            var scroll = drop["AncientHeroScroll"];
            if (scroll != null)
            {
                // With a scroll amount of -3 and two rolls already spent, this roll makes three,
                // so the counter resets and PowerUp rises; with none spent, the counter only
                // becomes 1.
                if (UpgradesSpent + 1 >= Mathf.Abs((int)scroll))
                {
                    m_upgradesSpent = 0;
                    ++PowerUp;
                }
                else
                {
                    ++m_upgradesSpent;
                }
                // Returns true for any successful roll that found a scroll amount, whether or not
                // the grade actually rose.
                return true;
            }
        }
        return false;
    }

    public void show_heal_dialog()
    {
        // Only one heal_hero command is allowed in the queue at a time; while one is pending, no
        // dialog opens.
        if (Config.request_queue.get_command_count("heal_hero") > 0)
        {
            return;
        }
        SimpleDelegate _ok_callback = () =>
        {
            // The price is worked out again from RestingTime when OK is pressed, so it can differ
            // from the gold shown if the resting time changed in between.
            Config.request_queue.add_queued_command("heal_hero", new Hashtable { { "hero_id", HeroId }, {"gold", CostsManager.get_gold_for_seconds(RestingTime) } });
        };

        GenericBaseDialog<GoldActionDialog>.show_dialog(new Hashtable { { "title", LanguageManager.get_key("hero_speedup_dialog_title") }, { "text", LanguageManager.get_key("hero_speedup_dialog_description") }, { "gold", CostsManager.get_gold_for_seconds(RestingTime) }, { "on_ok", _ok_callback }, { "on_cancel", null } });
    }

    private bool IsSuccecfullPowerUp
    {
        get
        {
            // Each read rolls again. Grades past the end of the chance table use its last entry:
            // with three chances and PowerUp 5, the limit is hero_powerup_chance[2], and any roll
            // up to that limit succeeds.
            var fraction = Config.reward_manager.random_in_interval(0, 100);
            var pow = PowerUp;
            if (pow >= SharedConfig.hero_powerup_chance.Length)
            {
                pow = SharedConfig.hero_powerup_chance.Length - 1;
            }
            var limit = SharedConfig.hero_powerup_chance[pow];
            return fraction >= 0 && fraction <= limit;
        }
    }
}
