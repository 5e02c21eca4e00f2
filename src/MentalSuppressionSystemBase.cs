/// <summary>
/// Configures the MentalSuppressionSystem skill through a static settings table whose one effect is
/// a SkillEffectSetAlly, and exposes the table through a Baseclass built with the
/// MentalSuppressionSystem type.
/// </summary>
public class MentalSuppressionSystemBase : InstantSkill {
    /// <summary>
    /// The table holds no "_cast_sound" key, and a Hashtable indexer returns null for an absent key
    /// rather than throwing. The effect's "radius" of 10 is a separate value from the skill's
    /// "_range" of 30.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30054 },
        { "_name", (string) "mental_suppression_system" },
        { "_description", (string) "mental_suppression_system_desc" },
        { "_super_class", (string) "InstantSkill" },
        { "_aura", (bool) false },
        { "_rotate", (bool) true },
        { "_countdown", (float) 1000f },
        { "_range", (float) 30 },
        { "_target", (int) 128 },
        { "_targets_count", (int) 1 },
        { "_projectile_speed", (float) 25f },
        { "_icon", (string) "mental_suppression_system" },
        { "_trigger", (string) "tick" },
        { "_effects", (ISkillEffect[]) new ISkillEffect[1] {
                                        new SkillEffectSetAlly( new System.Collections.Hashtable(){
            {"duration" , (int)1},
                    {"radius" , (int)10}
        })} },
        { "_item_category", (string) "NoCategory" },
        { "_item_name", (string) "MentalSuppressionSystem" },
    };

    /// <summary>
    /// Public and not readonly, so reassigning it changes what every instance's base_class returns.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(MentalSuppressionSystem), _data);

    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
