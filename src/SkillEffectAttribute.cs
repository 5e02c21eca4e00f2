/// <summary>
/// Changes one named attribute of the object it is applied to and describes itself for the skill
/// dialog. Type 0 adds value to the attribute's add_value; any other type adds value / 100 to its
/// multiplier, so 25 becomes +0.25. A missing attribute is ignored. The description uses a separate
/// zero key when type is 1 and value is -100 or below, otherwise a signed amount with % for type 1.
/// </summary>
public class SkillEffectAttribute : SkillEffectBase<SkillEffectAttribute> {
    public SkillEffectAttribute(System.Collections.Hashtable data) : base(data) {  }
    public SkillEffectAttribute() : base() { }
    public override void apply_bonuses(ObjectBase obj) {
        Attribute a = obj.attributes.GetAttribute(this.field);
        if (a == null) { return; }
        switch (type) {
            case 0:
                a.add_value += value;
                break;
            default:
                a.multiplier += value / 100;
                break;
        }
    }

    public override void add_effect_description(System.Collections.Generic.List<SkillDescriptionParameter> desk) {
        if (type == 1 && value <= -100) {
            desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_" + field + "_zero"), string.Empty, SkillDescriptionParameter.ParameterType.Negative));
        }
        else {
            string sign = value < 0 ? string.Empty : "+";
            string multiplyer = type == 1 ? "%" : string.Empty;
            desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_" + field), sign + value.ToString() + multiplyer, sign == "+" ? SkillDescriptionParameter.ParameterType.Positive : SkillDescriptionParameter.ParameterType.Negative));
        }
    }
}
