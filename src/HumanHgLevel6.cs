/// <summary>
/// HumanHgLevel6 declares no members and relies wholly on HumanHgLevel6Base.
/// </summary>
public class HumanHgLevel6 : HumanHgLevel6Base {
}
