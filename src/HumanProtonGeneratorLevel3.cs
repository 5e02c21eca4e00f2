/// <summary>
/// HumanProtonGeneratorLevel3 declares no members and relies wholly on its base.
/// </summary>
public class HumanProtonGeneratorLevel3 : HumanProtonGeneratorLevel3Base {
}
