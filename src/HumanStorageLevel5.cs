/// <summary>
/// HumanStorageLevel5 declares no members and relies wholly on its base.
/// </summary>
public class HumanStorageLevel5 : HumanStorageLevel5Base {
}
