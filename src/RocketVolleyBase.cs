/// <summary>
/// Describes the RocketVolley skill, a ProjectileSkill subtype, as a static table with projectile
/// and impact assets, bound with the RocketVolley type into a Baseclass that every instance
/// returns.
/// </summary>
public class RocketVolleyBase : ProjectileSkill {
    /// <summary>
    /// Unlike the other tables here, the effect is not a constructed ISkillEffect array. Instead,
    /// "_effect_class" gives the effect's class name as a string and "_effect_data" gives a
    /// separate parameter Hashtable with "value" 30 and "radius" 0.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30009 },
        { "_name", (string) "rocket_volley" },
        { "_description", (string) "rocket_volley_desc" },
        { "_super_class", (string) "ProjectileSkill" },
        { "_projectile_path", (string) "Prefubs/Projectiles/rocket_voley" },
        { "_effect_path", (string) "Prefubs/Skills/small_rocket_explosion" },
        { "_aura", (bool) false },
        { "_rotate", (bool) false },
        { "_countdown", (float) 12f },
        { "_range", (float) 30 },
        { "_target", (int) 128 },
        { "_targets_count", (int) 10 },
        { "_projectile_speed", (float) 20f },
        { "_icon", (string) "rocket_voley" },
        { "_trigger", (string) "tick" },
        { "_cast_sound", (string) "skill_rocket_volley" },
        { "_effect_class", (string) "SkillEffectDamage" },
        { "_effect_data", (System.Collections.Hashtable) new System.Collections.Hashtable(){
            {"value" , (int)30},
                    {"radius" , (int)0}
        } },
        { "_item_category", (string) "NoCategory" },
        { "_item_name", (string) "RocketVolley" },
    };

    public static Baseclass _base_class = new Baseclass(typeof(RocketVolley), _data);

    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
