/// <summary>
/// Describes the MissileSystem skill, a MissileSkill subtype, as a static table of settings that
/// includes projectile and impact asset paths, bound to the MissileSystem type in one shared
/// Baseclass.
/// </summary>
public class MissileSystemBase : MissileSkill {
    /// <summary>
    /// Two distance settings sit side by side, "_range" 25 and "_activate_range" 14, both stored as
    /// floats. "_targets_count" is 10, while the one SkillEffectDamage carries only a "value" of 7.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30045 },
        { "_name", (string) "missile_system" },
        { "_description", (string) "missile_system_desc" },
        { "_super_class", (string) "MissileSkill" },
        { "_projectile_path", (string) "Prefubs/Projectiles/rocket_voley" },
        { "_effect_path", (string) "Prefubs/Skills/small_rocket_explosion" },
        { "_aura", (bool) false },
        { "_rotate", (bool) false },
        { "_countdown", (float) 1000f },
        { "_range", (float) 25 },
        { "_target", (int) 248 },
        { "_targets_count", (int) 10 },
        { "_projectile_speed", (float) 20f },
        { "_icon", (string) "rocket_voley" },
        { "_trigger", (string) "tick" },
        { "_cast_sound", (string) "skill_rocket_volley" },
        { "_effects", (ISkillEffect[]) new ISkillEffect[1] {
                                        new SkillEffectDamage( new System.Collections.Hashtable(){
            {"value" , (int)7}
        })} },
        { "_item_category", (string) "NoCategory" },
        { "_activate_range", (float) 14 },
        { "_item_name", (string) "MissileSystem" },
    };

    /// <summary>
    /// Built from _data during static initialization, which needs _data assigned first.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(MissileSystem), _data);

    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
