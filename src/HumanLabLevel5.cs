/// <summary>
/// HumanLabLevel5 declares no members and relies wholly on HumanLabLevel5Base.
/// </summary>
public class HumanLabLevel5 : HumanLabLevel5Base {
}
