/// <summary>
/// Supplies the MassRegeneration skill's configuration: a static settings table, built once per
/// type, wrapped with the MassRegeneration type in one Baseclass shared by all instances.
/// </summary>
public class MassRegenerationBase : InstantSkill {
    /// <summary>
    /// The single SkillEffectAttribute is constructed here, once, so every instance of this class
    /// refers to the same effect object; its parameter table pairs an int "duration" of 1000 with
    /// "can_be_dispell" held as the string "false", not a bool.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30062 },
        { "_name", (string) "mass_regeneration" },
        { "_description", (string) "mass_regeneration_desc" },
        { "_super_class", (string) "InstantSkill" },
        { "_aura", (bool) false },
        { "_rotate", (bool) false },
        { "_countdown", (float) 1000f },
        { "_range", (float) 0 },
        { "_target", (int) 1 },
        { "_targets_count", (int) 1 },
        { "_projectile_speed", (float) 25f },
        { "_icon", (string) "mass_regeneration" },
        { "_trigger", (string) "tick" },
        { "_effects", (ISkillEffect[]) new ISkillEffect[1] {
                                        new SkillEffectAttribute( new System.Collections.Hashtable(){
            {"value" , (int)100},
                    {"field" , (string)"attack_aoe"},
                    {"duration" , (int)1000},
                    {"type" , (int)1},
                    {"can_be_dispell" , (string)"false"}
        })} },
        { "_item_category", (string) "NoCategory" },
        { "_item_name", (string) "MassRegeneration" },
    };

    public static Baseclass _base_class = new Baseclass(typeof(MassRegeneration), _data);

    /// <summary>
    /// Returns the static object, not a per-instance copy.
    /// </summary>
    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
