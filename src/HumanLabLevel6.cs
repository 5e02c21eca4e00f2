/// <summary>
/// HumanLabLevel6 declares no members and relies wholly on HumanLabLevel6Base.
/// </summary>
public class HumanLabLevel6 : HumanLabLevel6Base {
}
