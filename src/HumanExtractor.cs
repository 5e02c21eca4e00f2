/// <summary>
/// HumanExtractor has an empty body, so HumanExtractorBase supplies all of its behavior.
/// </summary>
public class HumanExtractor : HumanExtractorBase {
}
