/// <summary>
/// HumanExtractorLevel10 declares no members and relies wholly on its base.
/// </summary>
public class HumanExtractorLevel10 : HumanExtractorLevel10Base {
}
