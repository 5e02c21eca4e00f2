/// <summary>
/// HumanExtractorLevel2 declares no members and relies wholly on its base.
/// </summary>
public class HumanExtractorLevel2 : HumanExtractorLevel2Base {
}
