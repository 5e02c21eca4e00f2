/// <summary>
/// Empty subclass adding nothing; its data and logic come from DashScrollSkillBase.
/// </summary>
public class DashScrollSkill : DashScrollSkillBase
{
}
