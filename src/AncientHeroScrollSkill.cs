/// <summary>
/// Empty subclass adding nothing; its settings and logic are inherited from
/// AncientHeroScrollSkillBase.
/// </summary>
public class AncientHeroScrollSkill : AncientHeroScrollSkillBase
{
}
