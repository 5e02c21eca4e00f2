/// <summary>
/// HumanStorageLevel7 declares no members and relies wholly on its base.
/// </summary>
public class HumanStorageLevel7 : HumanStorageLevel7Base {
}
