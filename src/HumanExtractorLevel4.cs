/// <summary>
/// HumanExtractorLevel4 declares no members and relies wholly on its base.
/// </summary>
public class HumanExtractorLevel4 : HumanExtractorLevel4Base {
}
