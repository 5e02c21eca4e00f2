/// <summary>
/// HumanExtractorLevel6 declares no members and relies wholly on its base.
/// </summary>
public class HumanExtractorLevel6 : HumanExtractorLevel6Base {
}
