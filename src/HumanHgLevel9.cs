/// <summary>
/// HumanHgLevel9 declares no members and relies wholly on HumanHgLevel9Base.
/// </summary>
public class HumanHgLevel9 : HumanHgLevel9Base {
}
