/// <summary>
/// Provides the ResonanceDrills skill's static settings table with one target damage modifier
/// effect and wraps it with the ResonanceDrills type in a Baseclass that all instances share.
/// </summary>
public class ResonanceDrillsBase : InstantSkill {
    /// <summary>
    /// The modifier table holds two int entries, "target" 1 and "damage_target" 16, beside "value"
    /// 2 and a "duration" of 1000. That duration matches "_countdown" 1000f in number but is an
    /// int, not a float.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30061 },
        { "_name", (string) "resonance_drills" },
        { "_description", (string) "resonance_drills_desc" },
        { "_super_class", (string) "InstantSkill" },
        { "_aura", (bool) false },
        { "_rotate", (bool) false },
        { "_countdown", (float) 1000f },
        { "_range", (float) 1 },
        { "_target", (int) 1 },
        { "_targets_count", (int) 1 },
        { "_projectile_speed", (float) 25f },
        { "_icon", (string) "resonance_drills" },
        { "_trigger", (string) "tick" },
        { "_cast_sound", (string) string.Empty },
        { "_effects", (ISkillEffect[]) new ISkillEffect[1] {
                                        new SkillEffectTargetDamageModifier( new System.Collections.Hashtable(){
            {"value" , (int)2},
                    {"target" , (int)1},
                    {"damage_target" , (int)16},
                    {"duration" , (int)1000},
                    {"can_be_dispell" , (string)"false"}
        })} },
        { "_item_category", (string) "NoCategory" },
        { "_item_name", (string) "ResonanceDrills" },
    };

    /// <summary>
    /// Must follow _data, since initializers run in declaration order.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(ResonanceDrills), _data);

    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
