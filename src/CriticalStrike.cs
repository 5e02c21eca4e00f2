/// <summary>
/// Empty concrete skill class; everything it does is inherited from CriticalStrikeBase.
/// </summary>
public class CriticalStrike : CriticalStrikeBase
{
}
