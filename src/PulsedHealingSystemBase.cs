/// <summary>
/// Holds the PulsedHealingSystem skill's settings in a static table with two attribute effects, one
/// on "range" and one on "attack_rate", and wraps them with the PulsedHealingSystem type in a
/// shared Baseclass.
/// </summary>
public class PulsedHealingSystemBase : InstantSkill {
    /// <summary>
    /// The first effect's value is float -18 and has no "type" key, while the second is int 40 with
    /// "type" 1, so a reader must unbox each by its own type. This table also has no
    /// "_item_category" key, unlike the other skill tables here.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30051 },
        { "_name", (string) "pulsed_healing_system" },
        { "_description", (string) "pulsed_healing_system_desc" },
        { "_super_class", (string) "InstantSkill" },
        { "_aura", (bool) false },
        { "_rotate", (bool) false },
        { "_countdown", (float) 1000f },
        { "_range", (float) 1 },
        { "_target", (int) 1 },
        { "_targets_count", (int) 1 },
        { "_projectile_speed", (float) 25f },
        { "_icon", (string) "direct_heal" },
        { "_trigger", (string) "tick" },
        { "_cast_sound", (string) string.Empty },
        { "_effects", (ISkillEffect[]) new ISkillEffect[2] {
                                        new SkillEffectAttribute( new System.Collections.Hashtable(){
            {"value" , (float)(-18)},
                    {"duration" , (int)1000},
                    {"field" , (string)"range"},
                    {"can_be_dispell" , (string)"false"}
        }),
                    new SkillEffectAttribute( new System.Collections.Hashtable(){
            {"value" , (int)40},
                    {"type" , (int)1},
                    {"field" , (string)"attack_rate"},
                    {"duration" , (int)1000},
                    {"can_be_dispell" , (string)"false"}
        })} },
        { "_item_name", (string) "PulsedHealingSystem" },
    };

    /// <summary>
    /// Initialized after _data, which it needs to be non-null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(PulsedHealingSystem), _data);

    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
