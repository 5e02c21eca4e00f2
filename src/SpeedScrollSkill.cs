/// <summary>
/// Adds nothing to `SpeedScrollSkillBase` except an empty public constructor.
/// </summary>
public class SpeedScrollSkill : SpeedScrollSkillBase
{
  public SpeedScrollSkill()
  {
  }
}
