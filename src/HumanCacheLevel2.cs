/// <summary>
/// HumanCacheLevel2 declares no members and relies wholly on HumanCacheLevel2Base.
/// </summary>
public class HumanCacheLevel2 : HumanCacheLevel2Base {
}
