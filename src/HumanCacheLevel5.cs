/// <summary>
/// HumanCacheLevel5 declares no members and relies wholly on HumanCacheLevel5Base.
/// </summary>
public class HumanCacheLevel5 : HumanCacheLevel5Base {
}
