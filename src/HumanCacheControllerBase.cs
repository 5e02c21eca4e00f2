/// <summary>
/// A stash building with no behaviour of its own beyond StashBase.
/// </summary>
public class HumanCacheControllerBase : StashBase
{
}
