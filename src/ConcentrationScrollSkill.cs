/// <summary>
/// Empty subclass adding nothing; everything is inherited from ConcentrationScrollSkillBase.
/// </summary>
public class ConcentrationScrollSkill : ConcentrationScrollSkillBase
{
}
