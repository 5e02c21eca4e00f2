/// <summary>
/// HumanStorageLevel6 declares no members and relies wholly on its base.
/// </summary>
public class HumanStorageLevel6 : HumanStorageLevel6Base {
}
