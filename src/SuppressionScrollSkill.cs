/// <summary>
/// Adds nothing to `SuppressionScrollSkillBase` except an empty public constructor.
/// </summary>
public class SuppressionScrollSkill : SuppressionScrollSkillBase
{
  public SuppressionScrollSkill()
  {
  }
}
