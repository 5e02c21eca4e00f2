/// <summary>
/// Adds nothing to `InvisibilityMaskSkillBase` except an empty public constructor.
/// </summary>
public class InvisibilityMaskSkill : InvisibilityMaskSkillBase
{
  public InvisibilityMaskSkill()
  {
  }
}
