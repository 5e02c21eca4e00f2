/// <summary>
/// HumanHgLevel3 declares no members and relies wholly on HumanHgLevel3Base.
/// </summary>
public class HumanHgLevel3 : HumanHgLevel3Base {
}
