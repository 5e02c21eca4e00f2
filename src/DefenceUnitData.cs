/// <summary>
/// Pairs a defending object with a string key and a removal flag.
/// </summary>
public class DefenceUnitData
{
    public ObjectBase unit;
    public bool do_remove;
    public string key;

    public DefenceUnitData(ObjectBase unit, string key)
    {
        this.unit = unit;
        this.key = key;
    }
}
