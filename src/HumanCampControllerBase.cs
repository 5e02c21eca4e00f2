/// <summary>
/// A camp building with no behaviour of its own beyond CampObjectBase.
/// </summary>
public class HumanCampControllerBase : CampObjectBase
{
}
