/// <summary>
/// Describes the Railgun skill as a static settings table with a projectile asset, a casting time
/// and one damage effect, exposed through a Baseclass built with the Railgun type.
/// </summary>
public class RailgunBase : InstantSkill {
    /// <summary>
    /// The damage effect's "radius" of 50 exceeds the skill's "_range" of 30. Both are plain
    /// numbers with no link between them in this table. "_casting_time" is float 2 and "_countdown"
    /// is float 10.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30043 },
        { "_name", (string) "railgun" },
        { "_description", (string) "railgun_desc" },
        { "_super_class", (string) "InstantSkill" },
        { "_projectile_path", (string) "Prefubs/Projectiles/human_railgun" },
        { "_aura", (bool) false },
        { "_rotate", (bool) true },
        { "_countdown", (float) 10f },
        { "_range", (float) 30 },
        { "_target", (int) 32 },
        { "_targets_count", (int) 1 },
        { "_projectile_speed", (float) 25f },
        { "_icon", (string) "railgun" },
        { "_trigger", (string) "tick" },
        { "_cast_sound", (string) "skill_railgun" },
        { "_effects", (ISkillEffect[]) new ISkillEffect[1] {
                                        new SkillEffectDamage( new System.Collections.Hashtable(){
            {"radius" , (int)50},
                    {"duration" , (int)0},
                    {"value" , (int)15},
                    {"type" , (int)1}
        })} },
        { "_casting_time", (float) 2 },
        { "_item_category", (string) "NoCategory" },
        { "_item_name", (string) "Railgun" },
    };

    /// <summary>
    /// Depends on _data being assigned first during static initialization.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(Railgun), _data);

    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
