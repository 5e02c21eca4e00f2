/// <summary>
/// Configures the PainCollector skill: a static table whose "_trigger" is "target_killed" rather
/// than "tick" and which holds two stackable attribute effects, paired with the PainCollector type
/// in a single shared Baseclass.
/// </summary>
public class PainCollectorBase : InstantSkill {
    /// <summary>
    /// Both SkillEffectStackableAttribute tables are identical (value 25, type 1, duration 1000,
    /// cap 150) except for "field", which is "attack_rate" in the first and "speed" in the second.
    /// Each is its own object with its own Hashtable, so editing one leaves the other as it is.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30060 },
        { "_name", (string) "pain_collector" },
        { "_description", (string) "pain_collector_desc" },
        { "_super_class", (string) "InstantSkill" },
        { "_aura", (bool) false },
        { "_rotate", (bool) false },
        { "_countdown", (float) 0f },
        { "_range", (float) 1 },
        { "_target", (int) 1 },
        { "_targets_count", (int) 1 },
        { "_projectile_speed", (float) 25f },
        { "_icon", (string) "pain_collector" },
        { "_trigger", (string) "target_killed" },
        { "_cast_sound", (string) string.Empty },
        { "_effects", (ISkillEffect[]) new ISkillEffect[2] {
                                        new SkillEffectStackableAttribute( new System.Collections.Hashtable(){
            {"value" , (int)25},
                    {"type" , (int)1},
                    {"field" , (string)"attack_rate"},
                    {"duration" , (int)1000},
                    {"cap" , (int)150},
                    {"can_be_dispell" , (string)"false"}
        }),
                    new SkillEffectStackableAttribute( new System.Collections.Hashtable(){
            {"value" , (int)25},
                    {"type" , (int)1},
                    {"field" , (string)"speed"},
                    {"duration" , (int)1000},
                    {"cap" , (int)150},
                    {"can_be_dispell" , (string)"false"}
        })} },
        { "_item_category", (string) "NoCategory" },
        { "_item_name", (string) "PainCollector" },
    };

    /// <summary>
    /// Requires _data above it, because static field initializers run top to bottom.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(PainCollector), _data);

    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
