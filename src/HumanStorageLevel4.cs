/// <summary>
/// HumanStorageLevel4 declares no members and relies wholly on its base.
/// </summary>
public class HumanStorageLevel4 : HumanStorageLevel4Base {
}
