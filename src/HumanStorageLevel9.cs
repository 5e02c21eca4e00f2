/// <summary>
/// HumanStorageLevel9 declares no members and relies wholly on its base.
/// </summary>
public class HumanStorageLevel9 : HumanStorageLevel9Base {
}
