/// <summary>
/// Empty concrete skill class; all behaviour comes from EnergyBarrierScrollSkillBase.
/// </summary>
public class EnergyBarrierScrollSkill : EnergyBarrierScrollSkillBase
{
}
