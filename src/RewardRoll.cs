/*
 * Produces one roll's drop. With a nonzero roll size, one draw from 0 to that size, inclusive,
 * grants every item whose min..max range contains it. With zero, every item drops. Only the
 * nonzero case advances the shared seed.
 */
using System.Collections;

public class RewardRoll
{
    private RewardItem[] _items;
    private int _roll;

    public RewardRoll(float rolls, params RewardItem[] rewards)
    {
        _roll = (int)rolls;
        _items = rewards;
    }

    public Hashtable process_drop()
    {
        Hashtable result = new Hashtable();

        if (_roll != 0)
        {
            var rand = Config.reward_manager.random_in_interval(0, _roll);
            foreach (var item in _items)
            {
                if (rand >= item.min && rand <= item.max)
                {
                    result[item.item_name] = item.q;
                }
            }
        }
        else
        {
            foreach (var item in _items)
            {
                result[item.item_name] = item.q;
            }
        }
        return result;
    }
}
