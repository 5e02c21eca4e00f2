/// <summary>
/// HumanProtonGeneratorLevel4 declares no members and relies wholly on its base.
/// </summary>
public class HumanProtonGeneratorLevel4 : HumanProtonGeneratorLevel4Base {
}
