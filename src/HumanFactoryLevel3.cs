/// <summary>
/// HumanFactoryLevel3 declares no members and relies wholly on HumanFactoryLevel3Base.
/// </summary>
public class HumanFactoryLevel3 : HumanFactoryLevel3Base {
}
