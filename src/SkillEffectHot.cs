/// <summary>
/// Heals over time on each tick, after the shared timer step and only while the target is below max
/// hitpoints. Type 0 takes value as the total amount; any other type takes value as a percent of
/// max hitpoints. The total is spread over duration, so 10 percent of 300 over 6 seconds with a 0.5
/// interval heals 2.5 per tick. A cyan float text appears when enabled.
/// </summary>
public class SkillEffectHot : SkillEffectBase<SkillEffectHot> {
    public SkillEffectHot(System.Collections.Hashtable data) : base(data) { }
    public SkillEffectHot() : base() { }
    public override void tick(ObjectBase obj) {
        base.tick(obj);

        if (!is_valid_target(obj))
        {
            return;
        }

        float heal_amount = type == 0 ? value : obj.attributes.max_hitpoints.value * value / 100;
        heal_amount = heal_amount / duration * Config.EFFECT_UPDATE_INTERVAL;
        obj.attributes.hitpoints += heal_amount;
        if (Config.show_float_texts)
            obj.spawn_float_text("+" + heal_amount.ToString(), UnityEngine.Color.cyan);
    }

    public override bool is_valid_target(ObjectBase obj)
    {
        if (obj == null)
            return false;

        if (obj.attributes.hitpoints >= obj.attributes.max_hitpoints.value)
            return false;

        return true;
    }

    public override void add_effect_description(System.Collections.Generic.List<SkillDescriptionParameter> desk) {
        string multiplyer = string.Empty;
        if (type == 1) {
            multiplyer = "%";
        }
        desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_healing"),
            LanguageManager.get_key("skill_dialog_over_time", (value / duration).ToString() + multiplyer),
            SkillDescriptionParameter.ParameterType.Positive));
    }
}
