/// <summary>
/// HumanStorageLevel3 declares no members and relies wholly on its base.
/// </summary>
public class HumanStorageLevel3 : HumanStorageLevel3Base {
}
