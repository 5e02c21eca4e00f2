/// <summary>
/// HumanCacheLevel4 declares no members and relies wholly on HumanCacheLevel4Base.
/// </summary>
public class HumanCacheLevel4 : HumanCacheLevel4Base {
}
