/// <summary>
/// Configures the SapperNanorobots skill, an AuraSkill subtype, with a static table that names an
/// aura visual and one damage effect, and pairs it with the SapperNanorobots type in a shared
/// Baseclass.
/// </summary>
public class SapperNanorobotsBase : AuraSkill {
    /// <summary>
    /// The damage effect carries int "value" 3000, "type" 1 and a "field" of "damage". "_aura" is
    /// true, "_countdown" is float 1f and "_duration" is int 1.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30047 },
        { "_name", (string) "sapper_nanorobots" },
        { "_description", (string) "sapper_nanorobots_desc" },
        { "_super_class", (string) "AuraSkill" },
        { "_aura", (bool) true },
        { "_rotate", (bool) false },
        { "_countdown", (float) 1f },
        { "_range", (float) 10 },
        { "_target", (int) 256 },
        { "_targets_count", (int) 0 },
        { "_projectile_speed", (float) 25f },
        { "_icon", (string) "sapper_nanorobots" },
        { "_trigger", (string) "tick" },
        { "_cast_sound", (string) string.Empty },
        { "_aura_effect_path", (string) "Prefubs/Scrolls/HealingScroll" },
        { "_effects", (ISkillEffect[]) new ISkillEffect[1] {
                                        new SkillEffectDamage( new System.Collections.Hashtable(){
            {"value" , (int)3000},
                    {"type" , (int)1},
                    {"field" , (string)"damage"}
        })} },
        { "_duration", (int) 1 },
        { "_item_category", (string) "NoCategory" },
        { "_item_name", (string) "SapperNanorobots" },
    };

    /// <summary>
    /// Placed after _data so static initialization passes it a filled table.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(SapperNanorobots), _data);

    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
