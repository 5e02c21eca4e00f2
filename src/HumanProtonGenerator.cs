/// <summary>
/// HumanProtonGenerator has an empty body, so its base supplies all behavior.
/// </summary>
public class HumanProtonGenerator : HumanProtonGeneratorBase {
}
