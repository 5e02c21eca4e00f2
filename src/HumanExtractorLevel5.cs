/// <summary>
/// HumanExtractorLevel5 declares no members and relies wholly on its base.
/// </summary>
public class HumanExtractorLevel5 : HumanExtractorLevel5Base {
}
