public class RewardAction
{
    public RewardRoll[] rolls;

    public RewardAction(RewardRoll[] i_rolls)
    {
        rolls = i_rolls;
    }
}
