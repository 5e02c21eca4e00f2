/// <summary>
/// Empty subclass; every behavior is inherited from HumanProtonGeneratorBuildsiteBase.
/// </summary>
public class HumanProtonGeneratorBuildsite : HumanProtonGeneratorBuildsiteBase {
}
