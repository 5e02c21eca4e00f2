/// <summary>
/// Adds nothing to `TeleportationScrollSkillBase` except an empty public constructor.
/// </summary>
public class TeleportationScrollSkill : TeleportationScrollSkillBase
{
  public TeleportationScrollSkill()
  {
  }
}
