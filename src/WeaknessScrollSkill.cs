/// <summary>
/// Adds nothing to `WeaknessScrollSkillBase` except an empty public constructor.
/// </summary>
public class WeaknessScrollSkill : WeaknessScrollSkillBase
{
  public WeaknessScrollSkill()
  {
  }
}
