/// <summary>
/// HumanStorageLevel2 declares no members and relies wholly on its base.
/// </summary>
public class HumanStorageLevel2 : HumanStorageLevel2Base {
}
