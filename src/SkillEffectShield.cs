/// <summary>
/// Instantly sets a shield on the skill's caster, not on the object passed in, equal to the
/// caster's named attribute times value: attribute 200 and value 0.3 give 60. A missing attribute
/// gives 0. The new value replaces any earlier shield instead of adding to it, and the description
/// computes the same product from the skill's own attributes.
/// </summary>
public class SkillEffectShield : SkillEffectBase<SkillEffectShield> {

    public SkillEffectShield(System.Collections.Hashtable data) : base(data) {
        is_instant = true;
    }
    public SkillEffectShield() : base() {
        is_instant = true;
    }

    public override void process_instant_effect(ObjectBase obj) {
        if (skill.caster_object != null)
        {
            shield(skill.caster_object);
        }
    }

    private void shield(ObjectBase target) {

        if (is_valid_target(target))
        {
            target.attributes.shield = GetShieldValue(target);
        }
    }

    public float GetShieldValue(ObjectBase obj)
    {
        Attribute attr = obj.attributes.GetAttribute(field);
        return attr != null ? attr.value * value : 0;
    }

    public override void add_effect_description(System.Collections.Generic.List<SkillDescriptionParameter> desk) {
        desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_shield"), 
            (skill.attributes.GetAttribute(field).value * value).ToString(), 
            SkillDescriptionParameter.ParameterType.Positive));
    }
}
