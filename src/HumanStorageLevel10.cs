/// <summary>
/// HumanStorageLevel10 declares no members and relies wholly on its base.
/// </summary>
public class HumanStorageLevel10 : HumanStorageLevel10Base {
}
