/// <summary>
/// Supplies the RayOfAncientsScrollSkill's static settings table, with an effect asset and a single
/// damage effect, and binds it to the RayOfAncientsScrollSkill type in one shared Baseclass.
/// </summary>
public class RayOfAncientsScrollSkillBase : InstantSkill {
    /// <summary>
    /// The damage table sets "value" 225 and a separate "level_bonus" 25, with "radius" and
    /// "duration" both 0, and "_range" is also 0. "_icon" and "_cast_sound" reuse electro_splash
    /// names rather than the skill's own name.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 2013 },
        { "_name", (string) "ray_of_ancients" },
        { "_description", (string) "ray_of_ancients_desc" },
        { "_super_class", (string) "InstantSkill" },
        { "_effect_path", (string) "Prefubs/Skills/acient_ray_effect" },
        { "_aura", (bool) false },
        { "_rotate", (bool) false },
        { "_countdown", (float) 1000f },
        { "_range", (float) 0 },
        { "_target", (int) 24 },
        { "_targets_count", (int) 1 },
        { "_projectile_speed", (float) 25f },
        { "_icon", (string) "electro_splash" },
        { "_trigger", (string) "tick" },
        { "_cast_sound", (string) "skill_electro_splash" },
        { "_duration", (int) 1 },
        { "_effects", (ISkillEffect[]) new ISkillEffect[1] {
                                        new SkillEffectDamage( new System.Collections.Hashtable(){
            {"value" , (int)225},
                    {"type" , (int)0},
                    {"radius" , (int)0},
                    {"duration" , (int)0},
                    {"level_bonus" , (int)25}
        })} },
        { "_item_category", (string) "NoCategory" },
        { "_item_name", (string) "RayOfAncientsScrollSkill" },
    };

    /// <summary>
    /// Static initializers run in order, so _data is ready when this line executes.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(RayOfAncientsScrollSkill), _data);

    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
