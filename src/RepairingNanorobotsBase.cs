/// <summary>
/// Defines the RepairingNanorobots skill through a static table that fires on "death", names an
/// aura visual and carries one heal effect, bound with the RepairingNanorobots type into a shared
/// Baseclass.
/// </summary>
public class RepairingNanorobotsBase : InstantSkill {
    /// <summary>
    /// The heal "value" is boxed as float 0.5f, not an int, and the effect names "damage" as its
    /// "field". "_duration" is int 10 and "_countdown" is float 1f, so the two must be unboxed as
    /// different types.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30042 },
        { "_name", (string) "repairing_nanorobots" },
        { "_description", (string) "repairing_nanorobots_desc" },
        { "_super_class", (string) "InstantSkill" },
        { "_aura", (bool) false },
        { "_rotate", (bool) false },
        { "_countdown", (float) 1f },
        { "_range", (float) 10 },
        { "_target", (int) 2 },
        { "_targets_count", (int) 0 },
        { "_projectile_speed", (float) 25f },
        { "_icon", (string) "repairing_nanorobots" },
        { "_trigger", (string) "death" },
        { "_cast_sound", (string) string.Empty },
        { "_aura_effect_path", (string) "Prefubs/Scrolls/HealingScroll" },
        { "_effects", (ISkillEffect[]) new ISkillEffect[1] {
                                        new SkillEffectHeal( new System.Collections.Hashtable(){
            {"value" , (float)0.5f},
                    {"field" , (string)"damage"}
        })} },
        { "_duration", (int) 10 },
        { "_item_category", (string) "NoCategory" },
        { "_item_name", (string) "RepairingNanorobots" },
    };

    public static Baseclass _base_class = new Baseclass(typeof(RepairingNanorobots), _data);

    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
