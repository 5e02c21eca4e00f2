/// <summary>
/// A scroll type with no behaviour of its own beyond ScrollBase.
/// </summary>
public class HeroScrollBase : ScrollBase
{
}
