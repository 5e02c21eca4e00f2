/// <summary>
/// Records the damage an extractor took against its capacity, keyed by item id.
/// </summary>
public class ExtractorDamageData
{
    public int item_id;
    public float capacity;
    public float damage_taken;

    public ExtractorDamageData(int item_id, float capacity, float damage_taken)
    {
        this.item_id = item_id;
        this.capacity = capacity;
        this.damage_taken = damage_taken;
    }
}
