/*
 * Turns a named action's reward table into a drop and applies it to a user's data hashtable. A
 * drop maps resource or item names to signed amounts, where negative amounts are costs. Rolls draw
 * from random_in_interval, which is stepped by seed, so one seed always yields the same drop. The
 * preview methods restore seed afterwards, and only process_reward advances it. Costs are checked
 * against money, gold, level and hq_level before anything is applied. The resulting errors hold
 * the shortfall per name and choose the no-gold or no-money dialog.
 */
using System;
using System.Collections;

public class RewardManager
{
    /// <summary>
    /// Generator state: each random_in_interval call uses it, then increments it. RtsRequestQueue
    /// sends it with every request.
    /// </summary>
    public int seed;

    /// <summary>
    /// Names stored as fields of data["user"]; any other drop name is treated as an item class
    /// name.
    /// </summary>
    private string[] _resources_fields = new string[] { "exp", "money", "gold", "max_money", "max_workers", "inventory_size", "shield_time", "level", "hq_level" };

    public RewardManager() { }

    public Hashtable process_reward(string action, RewardData reward, Hashtable data, float multiplier = 1)
    {
        Hashtable errors;
        return process_reward(action, reward, data, out errors, multiplier);
    }

    /// <summary>
    /// data is left untouched for an unknown action or an unaffordable cost. In the second case
    /// seed has already advanced past the rolls.
    /// </summary>
    public Hashtable process_reward(string action, RewardData reward, Hashtable data, out Hashtable errors, float multiplier = 1)
    {
        RewardAction reward_action = reward.get_action(action);
        if (reward_action == null)
        {
            errors = new Hashtable { { "error", "No such action" } };
            return null;
        }

        Hashtable drop = process_drop(reward_action, multiplier);
        if (!check_requirments(drop, data, out errors))
        {
            return null;
        }

        apply_drop(drop, data);

        return drop;
    }

    /// <summary>
    /// Previews the errors against the current scene state without using up random draws; the check
    /// itself draws nothing.
    /// </summary>
    public Hashtable get_errors(string action, RewardData reward, float multiplier = 1)
    {
        int old_seed = seed;

        RewardAction reward_action = reward.get_action(action);
        if (reward_action == null)
            return new Hashtable { { "error", "No such action" } };
        Hashtable drop = process_drop(reward_action, multiplier);
        
        seed = old_seed;
        
        Hashtable errors;
        check_requirments(drop, Config.scene.to_json_data(), out errors);

        return errors;
    }

    /// <summary>
    /// Returns the drop process_reward would produce at the current seed, without applying it.
    /// </summary>
    public Hashtable get_drop(string action, RewardData reward, float multiplier = 1)
    {
        int old_seed = seed;

        RewardAction reward_action = reward.get_action(action);
		if(reward_action == null)
		{
			return new Hashtable();
		}
        Hashtable drop = process_drop(reward_action, multiplier);
        seed = old_seed;

        return drop;
    }

    public bool has_drop(string action, RewardData reward)
    {
        RewardAction reward_action = reward.get_action(action);
        return (reward_action != null);
    }

    /// <summary>
    /// A gold shortage takes priority over money. For money, a HumanWall value in the request data
    /// turns on the buy-money option. In that case no new dialog opens if a NoMoneyDialog is
    /// already showing.
    /// </summary>
    public void process_errors(Hashtable errors, RequestData request = null)
    {
        if(errors.ContainsKey("gold"))
        {
            NoGoldDialog.show_dialog();
            return;
        }
        
        if(errors.ContainsKey("money"))
        {
            if(request != null)
            {
                bool show_buy = false;
                foreach(DictionaryEntry entry in request.data)
                {
                    if(entry.Value.ToString().Equals("HumanWall"))
                    {
                        show_buy = true;
                        if(Config.gui_manager.get_current_dialog() is NoMoneyDialog)
                        {
                            return;
                        }
                    }
                }
                Hashtable data = new Hashtable();
                data.Add("money", errors["money"]);
                data.Add("request", request);
                data.Add("show_buy_money", show_buy);
                NoMoneyDialog.show_dialog(data);
            }
            else
            {
                Hashtable data = new Hashtable();
                data.Add("money", errors["money"]);
                NoMoneyDialog.show_dialog(data);
            }
            return;
        }
    }

    /// <summary>
    /// Each part is scaled by multiplier and truncated toward zero before summing: two costs of -5
    /// with multiplier 1.5 give -7 + -7 = -14, not -15.
    /// </summary>
    private Hashtable process_drop(RewardAction data, float multiplier = 1)
    {
        Hashtable drop = new Hashtable();
        
        foreach (var roll in data.rolls)
        {
            var roll_drop = roll.process_drop();

            foreach (DictionaryEntry entry in roll_drop)
            {
                if (!drop.ContainsKey(entry.Key.ToString()))
                    drop[entry.Key.ToString()] = (int)((int)entry.Value * multiplier);
                else
                    drop[entry.Key.ToString()] = (int)drop[entry.Key.ToString()] + (int)((int)entry.Value * multiplier);
            }
        }
        
        return drop;
    }

    /// <summary>
    /// Only negative amounts of money, gold, hq_level and level are checked; other resources and
    /// item costs always pass. Money and gold fail when the balance would go below zero, and the
    /// error holds the missing amount: 30 money against -50 records 20. Levels fail when below the
    /// required value, and the gap is recorded the same way: level 3 against -5 records 2.
    /// </summary>
    private bool check_requirments(Hashtable drop, Hashtable data, out Hashtable errors)
    {
        bool result = true;
        errors = new Hashtable();
        foreach (DictionaryEntry entry in drop)
        {
            var delta = (int)entry.Value;
            
            if (delta < 0)
            {
                if (is_resource(entry.Key.ToString()))
                {
                    switch (entry.Key.ToString())
                    {
                        case "money":
                            var money = RtsHash.get_user_money(data);
                            if (money + delta < 0)
                            {
                                if (errors.ContainsKey(entry.Key.ToString()))
                                    errors[entry.Key.ToString()] = (int)errors[entry.Key.ToString()] - delta;
                                else
                                    errors[entry.Key.ToString()] = -(money + delta);
                                result = false;
                            }
                            break;
                        case "gold":
                            var gold = RtsHash.get_user_gold(data);
                            if (gold + delta < 0)
                            {
                                if (errors.ContainsKey(entry.Key.ToString()))
                                    errors[entry.Key.ToString()] = (int)errors[entry.Key.ToString()] - delta;
                                else
                                    errors[entry.Key.ToString()] = -(gold + delta);
                                result = false;
                            }
                            break;
                        case "hq_level":
                            var hq_level = RtsHash.get_user_hq_level(data);
                            if(hq_level < -delta)
                            {
                                if (errors.ContainsKey(entry.Key.ToString()))
                                    errors[entry.Key.ToString()] = (int)errors[entry.Key.ToString()] - delta;
                                else
                                    errors[entry.Key.ToString()] = -(hq_level + delta);
                                result = false;
                            }
                            break;
                        case "level":
                            var level = RtsHash.get_user_level(data);
                            if (level < -delta)
                            {
                                if (errors.ContainsKey(entry.Key.ToString()))
                                    errors[entry.Key.ToString()] = (int)errors[entry.Key.ToString()] - delta;
                                else
                                    errors[entry.Key.ToString()] = -(level + delta);
                                result = false;
                            }
                            break;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Adds each amount to the user field of the same name, parsing the stored value as a long.
    /// level and hq_level amounts are requirements only and leave the fields unchanged. Other names
    /// add items by class id, and money is then capped at max_money.
    /// </summary>
    private void apply_drop(Hashtable drop, Hashtable data)
    {
        foreach (DictionaryEntry entry in drop)
        {
            var delta = (int)entry.Value;

            var name = entry.Key.ToString();

            if (is_resource(name))
            {
                switch (name)
                {
                    case "level":
						break;
					case "hq_level":
						break;
                    default:
                        (data["user"] as Hashtable)[name] = (long.Parse((data["user"] as Hashtable)[name].ToString()) + delta);
                        break;
                }
            }
            else
            {
                Baseclass info = ObjectBase.class_baseclass_from_name(name);
                ItemsManager.add_user_item(data, info.class_id, delta);
            }
        }

        if(RtsHash.get_user_money(data) > RtsHash.get_user_max_money(data))
        {
            RtsHash.set_user_money(data, RtsHash.get_user_max_money(data));
        }
    }

    public bool is_resource(string item_name)
    {
        return Array.IndexOf(_resources_fields, item_name) != -1;
    }

    public int random_in_interval(int min, int max)
    {
        // Combines the user id and seed with fixed constants, masks the result and takes its
        // absolute value, then maps it into min..max inclusive by modulo. A raw 17 with min 0 and
        // max 4 gives 17 % 5 + 0 = 2; max must be at least min.
        var result = Math.Abs((512516 + Config.app_user.id) * seed + 12345 & 251251689);
        seed++;
        return result % (max - min + 1) + min;
    }
	
	/// <summary>
	/// Peeks at the next value without advancing seed.
	/// </summary>
	public int get_random_in_interval(int min, int max)
	{
		int old_seed = seed;
		int value = random_in_interval(min, max);
		seed = old_seed;
		return value;
	}
}
