/// <summary>
/// HumanStorageLevel8 declares no members and relies wholly on its base.
/// </summary>
public class HumanStorageLevel8 : HumanStorageLevel8Base {
}
