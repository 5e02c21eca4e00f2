/// <summary>
/// Deals damage over time on each tick, after the shared timer step. The total is value, or value
/// percent of the named caster attribute when field is set, spread evenly over duration: 50 over 5
/// seconds with a 0.5 interval deals 5 per tick. When target is the Player type, a tick never
/// brings hitpoints below 1, and amounts of zero or less make no hit. The description shows value
/// per second, with % and a minus sign for hitpoint fields.
/// </summary>
public class SkillEffectDot : SkillEffectBase<SkillEffectDot> {
    public SkillEffectDot(System.Collections.Hashtable data) : base(data) { }
    public SkillEffectDot() : base() { }

    public override void tick(ObjectBase obj) {
        base.tick(obj);
        float dmg = value;
        if (!string.IsNullOrEmpty(field)) {
            Attribute attr = skill.caster_object.attributes.GetAttribute(field);
            dmg = attr.value * value / 100;
        }
        float damage_shop = dmg / duration * Config.EFFECT_UPDATE_INTERVAL;
        if (target == (int)ActiveSkillBase.EffectTargetType.Player && obj.attributes.hitpoints - damage_shop < 1) {
            damage_shop = obj.attributes.hitpoints - 1;
        }
        if (damage_shop > 0)
            obj.hit(damage_shop, null, ObjectBase.DamageType.MAGIC);
    }

    public override void add_effect_description(System.Collections.Generic.List<SkillDescriptionParameter> desk) {
        string sign = string.Empty;
        string multiplyer = string.Empty;
        string label = field;
        if (!string.IsNullOrEmpty(field)) {
            multiplyer = "%";
            if (field == "hit_points" || field == "max_hitpoints") {
                sign = "-";
                label = "skill_dialog_effect_hit_points";
            }
        }
        desk.Add(new SkillDescriptionParameter(LanguageManager.get_key(label),
            LanguageManager.get_key("skill_dialog_over_time", sign + (value / duration).ToString() + multiplyer),
            SkillDescriptionParameter.ParameterType.Negative));
    }
}
