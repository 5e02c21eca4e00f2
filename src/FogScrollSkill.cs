/// <summary>
/// Empty subclass adding nothing; everything is inherited from FogScrollSkillBase.
/// </summary>
public class FogScrollSkill : FogScrollSkillBase
{
}
