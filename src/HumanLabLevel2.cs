/// <summary>
/// HumanLabLevel2 declares no members and relies wholly on HumanLabLevel2Base.
/// </summary>
public class HumanLabLevel2 : HumanLabLevel2Base {
}
