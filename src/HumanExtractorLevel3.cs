/// <summary>
/// HumanExtractorLevel3 declares no members and relies wholly on its base.
/// </summary>
public class HumanExtractorLevel3 : HumanExtractorLevel3Base {
}
