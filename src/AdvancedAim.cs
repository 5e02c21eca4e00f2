/// <summary>
/// Empty concrete skill class; all its data and behaviour come from AdvancedAimBase.
/// </summary>
public class AdvancedAim : AdvancedAimBase
{
}
