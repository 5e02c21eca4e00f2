/// <summary>
/// HumanExtractorLevel7 declares no members and relies wholly on its base.
/// </summary>
public class HumanExtractorLevel7 : HumanExtractorLevel7Base {
}
