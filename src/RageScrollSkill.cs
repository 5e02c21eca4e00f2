/// <summary>
/// Sets `soundName` to "rage" first and only then runs the base `init`.
/// </summary>
public class RageScrollSkill : RageScrollSkillBase
{
  public RageScrollSkill()
  {
  }

  public override void init()
  {
    this.soundName = "rage";
    base.init();
  }
}
