/// <summary>
/// Sets up the NuclearRocket skill, a ProjectileSkill subtype, from a static table that names
/// projectile and explosion assets, marks it as channeled with a casting time, and binds it to the
/// NuclearRocket type in a shared Baseclass.
/// </summary>
public class NuclearRocketBase : ProjectileSkill {
    /// <summary>
    /// The damage effect's "value" is boxed as float 1.5f, where MissileSystem's damage value is an
    /// int, so code reading it must unbox to float. The effect also carries its own "radius" 14 and
    /// "target" 248.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30014 },
        { "_name", (string) "nuclear_rocket" },
        { "_description", (string) "nuclear_rocket_desc" },
        { "_super_class", (string) "ProjectileSkill" },
        { "_projectile_path", (string) "Prefubs/Skills/fireball_b" },
        { "_effect_path", (string) "Prefubs/Skills/nuclear_explosion" },
        { "_aura", (bool) false },
        { "_rotate", (bool) true },
        { "_countdown", (float) 1000f },
        { "_range", (float) 25 },
        { "_target", (int) 32 },
        { "_targets_count", (int) 1 },
        { "_projectile_speed", (float) 100f },
        { "_icon", (string) "nuclear_rocket" },
        { "_trigger", (string) "tick" },
        { "_cast_sound", (string) string.Empty },
        { "_effects", (ISkillEffect[]) new ISkillEffect[1] {
                                        new SkillEffectDamage( new System.Collections.Hashtable(){
            {"value" , (float)1.5f},
                    {"type" , (int)1},
                    {"radius" , (int)14},
                    {"target" , (int)248}
        })} },
        { "_item_category", (string) "NoCategory" },
        { "_channeling", (bool) true },
        { "_casting_time", (float) 3 },
        { "_item_name", (string) "NuclearRocket" },
    };

    public static Baseclass _base_class = new Baseclass(typeof(NuclearRocket), _data);

    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
