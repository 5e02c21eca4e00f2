/// <summary>
/// HumanCache has an empty body, so HumanCacheBase supplies all of its behavior.
/// </summary>
public class HumanCache : HumanCacheBase {
}
