/// <summary>
/// HumanFactoryLevel2 declares no members and relies wholly on HumanFactoryLevel2Base.
/// </summary>
public class HumanFactoryLevel2 : HumanFactoryLevel2Base {
}
