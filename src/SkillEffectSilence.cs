/// <summary>
/// Marks its holder as silenced through is_silince and lists a neutral silence line with its
/// duration in the skill description; timing comes from the shared base tick.
/// </summary>
public class SkillEffectSilence : SkillEffectBase<SkillEffectSilence> {
    public SkillEffectSilence(System.Collections.Hashtable data) : base(data) { }
    public SkillEffectSilence() : base() { }
    public override bool is_silince { get { return true; } }

    public override void add_effect_description(System.Collections.Generic.List<SkillDescriptionParameter> desk) {
        desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_effect_silence"),
            LanguageManager.get_key("skill_dialog_in_time", duration),
            SkillDescriptionParameter.ParameterType.Netural));
    }
}
