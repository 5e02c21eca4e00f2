/// <summary>
/// Empty subclass; every behavior is inherited from HumanExtractorBuildsiteBase.
/// </summary>
public class HumanExtractorBuildsite : HumanExtractorBuildsiteBase {
}
