/// <summary>
/// HumanExtractorLevel9 declares no members and relies wholly on its base.
/// </summary>
public class HumanExtractorLevel9 : HumanExtractorLevel9Base {
}
