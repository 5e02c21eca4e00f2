/// <summary>
/// HumanExtractorLevel8 declares no members and relies wholly on its base.
/// </summary>
public class HumanExtractorLevel8 : HumanExtractorLevel8Base {
}
