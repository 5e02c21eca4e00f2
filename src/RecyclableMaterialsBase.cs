/// <summary>
/// Configures the RecyclableMaterials skill, a RecyclableMatSkill subtype, with a static table that
/// fires on "target_killed" and holds one heal effect, paired with the RecyclableMaterials type in
/// a shared Baseclass.
/// </summary>
public class RecyclableMaterialsBase : RecyclableMatSkill {
    /// <summary>
    /// The heal effect has int "value" 15 and "type" 1. "_effect_path" is a bare name, without the
    /// folder prefix that the other asset paths in these tables carry.
    /// </summary>
    private static System.Collections.Hashtable _data = new System.Collections.Hashtable() {
        { "_id", 30038 },
        { "_name", (string) "recyclable_materials" },
        { "_description", (string) "recyclable_materials_desc" },
        { "_super_class", (string) "RecyclableMatSkill" },
        { "_effect_path", (string) "human_healing_generator" },
        { "_aura", (bool) false },
        { "_rotate", (bool) false },
        { "_countdown", (float) 0f },
        { "_range", (float) 0 },
        { "_target", (int) 1 },
        { "_targets_count", (int) 1 },
        { "_projectile_speed", (float) 25f },
        { "_icon", (string) "recyclable_materials" },
        { "_trigger", (string) "target_killed" },
        { "_cast_sound", (string) string.Empty },
        { "_effects", (ISkillEffect[]) new ISkillEffect[1] {
                                        new SkillEffectHeal( new System.Collections.Hashtable(){
            {"value" , (int)15},
                    {"type" , (int)1}
        })} },
        { "_item_category", (string) "NoCategory" },
        { "_item_name", (string) "RecyclableMaterials" },
    };

    public static Baseclass _base_class = new Baseclass(typeof(RecyclableMaterials), _data);

    /// <summary>
    /// Each instance returns the same static object.
    /// </summary>
    public override Baseclass base_class {
        get {
            return _base_class;
        }
    }
}
