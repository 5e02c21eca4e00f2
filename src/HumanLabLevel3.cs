/// <summary>
/// HumanLabLevel3 declares no members and relies wholly on HumanLabLevel3Base.
/// </summary>
public class HumanLabLevel3 : HumanLabLevel3Base {
}
