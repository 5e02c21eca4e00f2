/// <summary>
/// Marks its holder as invisible through is_invisible and describes itself as a positive
/// invisibility line with its duration; starting the effect does nothing extra, and timing comes
/// from the shared base tick.
/// </summary>
public class SkillEffectInvisibility : SkillEffectBase<SkillEffectInvisibility> {
    public SkillEffectInvisibility(System.Collections.Hashtable data) : base(data) { }
    public SkillEffectInvisibility() : base() { }
    public override bool is_invisible { get { return true; } }

    public override void add_effect_description(System.Collections.Generic.List<SkillDescriptionParameter> desk)
    {
        desk.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_invisability"),
            LanguageManager.get_key("skill_dialog_in_time", duration),
            SkillDescriptionParameter.ParameterType.Positive));
    }

    public override void start_effect()
    {
    }
}
