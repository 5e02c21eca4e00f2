/// <summary>
/// One possible drop: an item name and quantity, granted when a roll lands within min to max.
/// </summary>
public class RewardItem
{
    public string item_name;
    public int q;
    public int max;
    public int min;

    public RewardItem(string item_name, int quantity, int i_min = 0, int i_max = 0)
    {
        this.item_name = item_name;
        q = quantity;
        max = i_max;
        min = i_min;
    }
}
