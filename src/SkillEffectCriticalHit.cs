/// <summary>
/// Multiplies outgoing damage by value with a chance given by radius, read here as a probability
/// from 0 to 1. With radius 0.25 and value 2, a random number under 0.25 turns 50 damage into 100.
/// When the caster exists, a red "2x" float text is shown and recorded as a replay event. The
/// description shows the chance as radius times 100 percent.
/// </summary>
public class SkillEffectCriticalHit : SkillEffectBase<SkillEffectCriticalHit> {
    public SkillEffectCriticalHit(System.Collections.Hashtable data) : base(data) { }
    public SkillEffectCriticalHit() : base() { }
    public override float affect_damage(float input_damage, ObjectBase target) {
        float rnd = UnityEngine.Random.value;
        if (rnd < radius) {

            if (skill.caster_object) {
                string text = value.ToString() + "x";
                Config.gui_manager.spawn_float_text_world(text, skill.caster_object.object_transform.position + skill.caster_object.health_bar_shift, UnityEngine.Color.red);
                skill.caster_object.records_event(new ReplayEvent(
                    ReplayEvent.Types.FloatText, 
                    new FloatTextEvent(text, UnityEngine.Color.red.GetIntColor())));
            }
            
            input_damage *= value;
        }
        return input_damage;
    }

    public override void add_effect_description(System.Collections.Generic.List<SkillDescriptionParameter> desk) {
        desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_crit", value), (radius * 100).ToString() + "%", SkillDescriptionParameter.ParameterType.Positive));
    }
}
