/// <summary>
/// HumanProtonGeneratorLevel2 declares no members and relies wholly on its base.
/// </summary>
public class HumanProtonGeneratorLevel2 : HumanProtonGeneratorLevel2Base {
}
