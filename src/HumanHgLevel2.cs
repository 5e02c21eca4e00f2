/// <summary>
/// HumanHgLevel2 declares no members and relies wholly on HumanHgLevel2Base.
/// </summary>
public class HumanHgLevel2 : HumanHgLevel2Base {
}
