/// <summary>
/// HumanHgLevel5 declares no members and relies wholly on HumanHgLevel5Base.
/// </summary>
public class HumanHgLevel5 : HumanHgLevel5Base {
}
