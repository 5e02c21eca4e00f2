/// <summary>
/// Groups the rolls whose drops are summed into one action's reward.
/// </summary>
public class RewardAction
{
    public RewardRoll[] rolls;

    public RewardAction(params RewardRoll[] i_rolls)
    {
        rolls = i_rolls;
    }
}
