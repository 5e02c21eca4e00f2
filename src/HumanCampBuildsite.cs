/// <summary>
/// Empty subclass; every behavior of this class is inherited from HumanCampBuildsiteBase.
/// </summary>
public class HumanCampBuildsite : HumanCampBuildsiteBase {
}
