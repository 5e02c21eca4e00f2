/*
 * Looks up an action's RewardAction by name, returning null when absent or of another type.
 */
using System.Collections;

public class RewardData
{
    private Hashtable _actions;

    public RewardData(Hashtable actions)
    {
        _actions = actions;
    }

    public RewardAction get_action(string action)
    {
        return _actions.ContainsKey(action) ? _actions[action] as RewardAction : null;
    }
}
