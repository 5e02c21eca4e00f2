/// <summary>
/// Empty subclass; every behavior of this class is inherited from HumanCacheBuildsiteBase.
/// </summary>
public class HumanCacheBuildsite : HumanCacheBuildsiteBase {
}
