/// <summary>
/// Defines the Leadership skill's fixed settings as one static key/value table and pairs that table
/// with the Leadership type in a shared Baseclass, which base_class returns.
/// </summary>
public class LeadershipBase : InstantSkill {
    /// <summary>
    /// Values are boxed, so each cast fixes the type a reader must unbox to: "_range" holds float
    /// 15f and "_target" int 3, and unboxing either as the other's type throws
    /// InvalidCastException.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30033 },
        { "_name", (string) "leader_ship" },
        { "_description", (string) "leader_ship_desc" },
        { "_super_class", (string) "InstantSkill" },
        { "_aura", (bool) true },
        { "_rotate", (bool) false },
        { "_countdown", (float) 0f },
        { "_range", (float) 15 },
        { "_target", (int) 3 },
        { "_targets_count", (int) 0 },
        { "_projectile_speed", (float) 25f },
        { "_icon", (string) "leader_ship" },
        { "_trigger", (string) "tick" },
        { "_cast_sound", (string) string.Empty },
        { "_item_name", (string) "Leadership" },
        { "_effects", (ISkillEffect[]) new ISkillEffect[1] {
                                        new SkillEffectAttribute( new System.Collections.Hashtable(){
            {"value" , (int)20},
            {"type" , (int)1},
            {"field" , (string)"damage"}
        })} },
        { "_item_category", (string) "NoCategory" },
    };

    /// <summary>
    /// Must stay below _data: static field initializers run in text order, so if placed above it
    /// this would receive null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(Leadership), _data);

    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
