/// <summary>
/// Gives a value percent chance to dodge: a whole number from 0 to 99 below value counts as a
/// dodge, so value 30 dodges on 30 of the 100 possible rolls. A zero value or a missing caster
/// gives no dodge.
/// </summary>
public class SkillEffectDodgeHit : SkillEffectBase<SkillEffectDodgeHit> {
    public SkillEffectDodgeHit(System.Collections.Hashtable data) : base(data) { }
    public SkillEffectDodgeHit() : base() { }
    public override bool affect_dodge() {
        if (value.Equals(0f))
            return false;
        if (skill.caster_object)
        {
            int rnd = UnityEngine.Random.Range(0, 100);
            if (rnd < value)
            {
                return true;
            }
        }
        return false;
    }

    public override void add_effect_description(System.Collections.Generic.List<SkillDescriptionParameter> desk) {
        desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_dodge"), 
            value + "%", 
            SkillDescriptionParameter.ParameterType.Positive));
    }
}
