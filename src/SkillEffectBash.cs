/// <summary>
/// Marks its holder as bashed through is_bash and lists a negative bash line with its duration in
/// seconds in the skill description; timing comes from the shared base tick.
/// </summary>
public class SkillEffectBash : SkillEffectBase<SkillEffectBash> {
    public SkillEffectBash(System.Collections.Hashtable data) : base(data) { }
    public SkillEffectBash() : base() { }
    public override bool is_bash { get { return true; } }

    public override void add_effect_description(System.Collections.Generic.List<SkillDescriptionParameter> desk) {
        desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_bash"),
                    LanguageManager.get_key("seconds_medium", duration),
                    SkillDescriptionParameter.ParameterType.Negative));
    }
}
