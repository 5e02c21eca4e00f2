/// <summary>
/// Deals instant magic damage. Type 1 multiplies the caster's damage attribute by value; any other
/// type uses value as the damage. When the skill has a nonzero primary target mask that shares a
/// bit with the mask the object reports for player 1 - obj.player, the damage is also multiplied by
/// primary_multiplier, so 40 with a multiplier of 1.5 deals 60.
/// </summary>
public class SkillEffectDamage : SkillEffectBase<SkillEffectDamage> {
    public SkillEffectDamage(System.Collections.Hashtable data) : base(data) {
        is_instant = true;
    }
    public SkillEffectDamage() : base() {
        is_instant = true;
    }
    public override void process_instant_effect(ObjectBase obj) {
        float damage = type == 1 ? skill.caster_object.attributes.damage.value * value : value;
        if (skill.primary_target != 0 && (obj.object_mask(1 - obj.player) & skill.primary_target) != 0) {
            obj.hit(damage * skill.primary_multiplier, null, ObjectBase.DamageType.MAGIC);
        }
        else {
            obj.hit(damage, null, ObjectBase.DamageType.MAGIC);
        }
    }

    public override void add_effect_description(System.Collections.Generic.List<SkillDescriptionParameter> desk) {
        string val = type == 1 ? (skill.attributes.damage.value * value).ToString() : value.ToString();
        desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_damage"), val, SkillDescriptionParameter.ParameterType.Negative));
    }
}
