/// <summary>
/// HumanCacheLevel3 declares no members and relies wholly on HumanCacheLevel3Base.
/// </summary>
public class HumanCacheLevel3 : HumanCacheLevel3Base {
}
