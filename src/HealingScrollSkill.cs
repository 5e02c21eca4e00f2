/// <summary>
/// Sets `soundName` to "heal" first and only then runs the base `init`.
/// </summary>
public class HealingScrollSkill : HealingScrollSkillBase
{
  public HealingScrollSkill()
  {
  }

  public override void init()
  {
    this.soundName = "heal";
    base.init();
  }
}
