/// <summary>
/// Changes an attribute by an amount that grows each time the same effect stacks, up to an optional
/// cap. _result_value starts at value; each stack resets the timer, adds value again and, when cap
/// is nonzero, clamps with Min for a positive value or Max for a negative one: value 10 with cap 25
/// gives 10, 20, then 25. The attributes of obj are then recalculated. apply_bonuses adds the
/// accumulated amount to add_value for type 0, otherwise a hundredth of it to the multiplier.
/// Copies keep the cap and accumulated amount, and a cap adds a maximum line to the description.
/// </summary>
public class SkillEffectStackableAttribute : SkillEffectBase<SkillEffectStackableAttribute> {

    private float _result_value;
    public float cap = 0;

    public SkillEffectStackableAttribute(System.Collections.Hashtable data) : base(data) { }
    public SkillEffectStackableAttribute() : base() {}

    public override void load_data(System.Collections.Hashtable data)
    {
        base.load_data(data);
        if (data.ContainsKey("cap"))
            cap = float.Parse(data["cap"].ToString());
        _result_value = value;
    }

    public override ISkillEffect make_copy()
    {
        SkillEffectStackableAttribute copy = base.make_copy() as SkillEffectStackableAttribute;
        copy.cap = cap;
        copy._result_value = _result_value;
        return copy;
    }

    public override void apply_bonuses(ObjectBase obj) {
        Attribute a = obj.attributes.GetAttribute(field);
        if (a == null) { return; }
        switch (type) {
            case 0:
                a.add_value += _result_value;
                break;
            default:
                a.multiplier += _result_value / 100;
                break;
        }
    }

    public override void stack_effect(ISkillEffect new_effect)
    {
        base.stack_effect(new_effect);
        _result_value += value;
        if (cap != 0) {
            _result_value = value > 0 ? UnityEngine.Mathf.Min(_result_value, cap) : UnityEngine.Mathf.Max(_result_value, cap);
        }
        obj.recalc_attributes();
    }

    public override void add_effect_description(System.Collections.Generic.List<SkillDescriptionParameter> desk)
    {
        if (type == 1 && value <= -100) {
            desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_" + field + "_zero"), string.Empty, SkillDescriptionParameter.ParameterType.Negative));
        }
        else {
            string sign = value < 0 ? string.Empty : "+";
            string multiplyer = type == 1 ? "%" : string.Empty;
            desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_stack_" + field), sign + value.ToString() + multiplyer, sign == "+" ? SkillDescriptionParameter.ParameterType.Positive : SkillDescriptionParameter.ParameterType.Negative));
            if (cap != 0)
                desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_stack_max"), sign + cap.ToString() + multiplyer, sign == "+" ? SkillDescriptionParameter.ParameterType.Positive : SkillDescriptionParameter.ParameterType.Negative));
        }
    }
}
