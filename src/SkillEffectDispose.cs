/// <summary>
/// Instantly removes dispellable effects from a target: positive ones when the target belongs to a
/// player other than the caster, negative ones on the caster's own side. A target is valid only
/// when it holds at least one such effect.
/// </summary>
public class SkillEffectDispose : SkillEffectBase<SkillEffectDispose> {
    public SkillEffectDispose() : base() {
        is_instant = true;
    }
    public override void process_instant_effect(ObjectBase obj) {
        bool positive = caster_player != obj.player;
        foreach (ISkillEffect effect in obj.effects()) {
            if (effect.can_be_dispell && effect.is_positive == positive)
                obj.remove_effect(effect);
        }
    }

    public override bool is_valid_target(ObjectBase obj) {
        if (obj == null)
            return false;

        bool positive = caster_player != obj.player;
        foreach (ISkillEffect effect in obj.effects()) {
            if (effect.can_be_dispell && effect.is_positive == positive)
                return true;
        }
        return false;
    }
}
