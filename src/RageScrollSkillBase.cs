/// <summary>
/// Configures the RageScrollSkill, an AuraSkill subtype, through a static table naming an aura
/// visual asset and two attribute effects, and binds it to the RageScrollSkill type in a Baseclass
/// that every instance shares.
/// </summary>
public class RageScrollSkillBase : AuraSkill {
    /// <summary>
    /// The "damage" effect carries value 150 with "type" 1, while the "speed" effect gives only
    /// value 12 and no "type" key. "_name" here is written with a space and capitals, unlike its
    /// "_description" value.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 2020 },
        { "_name", (string) "Rage field" },
        { "_description", (string) "skill_default_desc" },
        { "_super_class", (string) "AuraSkill" },
        { "_aura", (bool) true },
        { "_rotate", (bool) false },
        { "_countdown", (float) 0f },
        { "_range", (float) 10 },
        { "_target", (int) 2 },
        { "_targets_count", (int) 0 },
        { "_projectile_speed", (float) 25f },
        { "_trigger", (string) "tick" },
        { "_cast_sound", (string) string.Empty },
        { "_aura_effect_path", (string) "Prefubs/Scrolls/RageScroll" },
        { "_effects", (ISkillEffect[]) new ISkillEffect[2] {
                                        new SkillEffectAttribute( new System.Collections.Hashtable(){
            {"value" , (int)150},
                    {"type" , (int)1},
                    {"field" , (string)"damage"}
        }),
                    new SkillEffectAttribute( new System.Collections.Hashtable(){
            {"value" , (int)12},
                    {"field" , (string)"speed"}
        })} },
        { "_item_category", (string) "NoCategory" },
        { "_duration", (int) 1 },
        { "_item_name", (string) "RageScrollSkill" },
    };

    public static Baseclass _base_class = new Baseclass(typeof(RageScrollSkill), _data);

    /// <summary>
    /// Returns the shared static object.
    /// </summary>
    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
