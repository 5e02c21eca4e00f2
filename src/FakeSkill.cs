/// <summary>
/// Skill that only stores a target mask, a primary target mask and a primary multiplier, passing
/// true to the base constructor.
/// </summary>
public class FakeSkill : SkillBase
{
    public FakeSkill(int target_mask, int primary_target_mask = 0, float primary_multiplier = 1) : base(true) {
        _target = target_mask;
        _primary_target = primary_target_mask;
        _primary_multiplier = primary_multiplier;
    }
}
