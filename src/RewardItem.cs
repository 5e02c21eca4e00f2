public class RewardItem
{
    public string item_name;
    public int q;
    public int max;
    public int min;

    public RewardItem(string i_item_name, int i_q, int i_min = 0, int i_max = 0)
    {
        item_name = i_item_name;
        q = i_q;
        max = i_max;
        min = i_min;
    }
}
