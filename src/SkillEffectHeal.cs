/// <summary>
/// Instantly restores hitpoints to a damaged target. The amount is value, multiplied by the named
/// caster attribute when field is set: value 0.5 with an attribute of 200 heals 100. Targets at or
/// above max hitpoints are skipped, both by is_valid_target and again inside heal. A green float
/// text shows the amount when the setting allows, and the description lists value as a neutral
/// healing line.
/// </summary>
public class SkillEffectHeal : SkillEffectBase<SkillEffectHeal> {
    public SkillEffectHeal(System.Collections.Hashtable data) : base(data) {
        is_instant = true; }
    public SkillEffectHeal() : base() {
        is_instant = true;
    }
    public override void process_instant_effect(ObjectBase obj) {
        heal(obj);
    }

    public override bool is_valid_target(ObjectBase obj) {
        if (obj == null)
            return false;

        if (obj.attributes.hitpoints >= obj.attributes.max_hitpoints.value)
            return false;

        return true;
    }

    private void heal(ObjectBase target) {

        if (!is_valid_target(target))
        {
            return;
        }

        float add_hp = value;
        if (!string.IsNullOrEmpty(field)) {
            add_hp *= skill.caster_object.attributes.GetAttribute(field).value;
        }
        if (SettingsManager.show_damage_float_text) {
            Config.gui_manager.spawn_float_text_world("+" + add_hp, target.object_transform.position, UnityEngine.Color.green);
        }
        target.attributes.hitpoints += add_hp;
    }

    public override void add_effect_description(System.Collections.Generic.List<SkillDescriptionParameter> desk) {
        desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_healing"), value.ToString(), SkillDescriptionParameter.ParameterType.Netural));
    }
}
