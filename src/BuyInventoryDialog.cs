/// <summary>
/// Behaves exactly like BuyDialog and adds no members.
/// </summary>
public class BuyInventoryDialog : BuyDialog
{
	
}
