/// <summary>
/// Adds nothing to `VelcroScrollSkillBase` except an empty public constructor.
/// </summary>
public class VelcroScrollSkill : VelcroScrollSkillBase
{
  public VelcroScrollSkill()
  {
  }
}
