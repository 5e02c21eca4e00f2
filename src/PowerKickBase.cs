/// <summary>
/// Defines the PowerKick skill as a static settings table carrying a bash effect followed by a
/// damage effect, bound with the PowerKick type into one Baseclass shared by every instance.
/// </summary>
public class PowerKickBase : InstantSkill {
    /// <summary>
    /// Both effects use "radius" 5, the same number as "_range" 5, but each is stored separately,
    /// and the table does not tie them together. "_countdown" here is float 10f.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30032 },
        { "_name", (string) "power_kick" },
        { "_description", (string) "power_kick_desc" },
        { "_super_class", (string) "InstantSkill" },
        { "_aura", (bool) false },
        { "_rotate", (bool) true },
        { "_countdown", (float) 10f },
        { "_range", (float) 5 },
        { "_target", (int) 128 },
        { "_targets_count", (int) 0 },
        { "_projectile_speed", (float) 25f },
        { "_icon", (string) "power_kick" },
        { "_trigger", (string) "tick" },
        { "_cast_sound", (string) string.Empty },
        { "_effects", (ISkillEffect[]) new ISkillEffect[2] {
                                        new SkillEffectBash( new System.Collections.Hashtable(){
            {"radius" , (int)5},
                    {"duration" , (int)3}
        }),
                    new SkillEffectDamage( new System.Collections.Hashtable(){
            {"value" , (int)1},
                    {"radius" , (int)5},
                    {"type" , (int)1}
        })} },
        { "_item_category", (string) "NoCategory" },
        { "_item_name", (string) "PowerKick" },
    };

    public static Baseclass _base_class = new Baseclass(typeof(PowerKick), _data);

    /// <summary>
    /// Overrides the inherited accessor, so code holding an InstantSkill reference gets this type's
    /// settings.
    /// </summary>
    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
