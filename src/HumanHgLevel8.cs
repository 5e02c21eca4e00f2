/// <summary>
/// HumanHgLevel8 declares no members and relies wholly on HumanHgLevel8Base.
/// </summary>
public class HumanHgLevel8 : HumanHgLevel8Base {
}
