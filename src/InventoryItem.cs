/// <summary>
/// Pairs a user item with its stack count, held as a PInt.
/// </summary>
public class InventoryItem
{
    public UserItem user_item;
    public PInt count;

    public InventoryItem()
    {
    }
}
