/// <summary>
/// HumanHgLevel10 declares no members and relies wholly on HumanHgLevel10Base.
/// </summary>
public class HumanHgLevel10 : HumanHgLevel10Base {
}
