/// <summary>
/// Empty concrete skill class; everything it does is inherited from AOESilenceGrenadeBase.
/// </summary>
public class AOESilenceGrenade : AOESilenceGrenadeBase
{
}
