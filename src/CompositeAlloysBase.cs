/*
 * Defines composite alloys as a static, self-targeted instant skill whose single attribute effect
 * adds 6 to armor for 1000, stored with the CompositeAlloys type in the Baseclass returned by
 * base_class.
 */
using UnityEngine;
using System.Collections;

public class CompositeAlloysBase : InstantSkill {
public override Baseclass base_class { get { return _base_class; } }
    /// <summary>
    /// _range is the float 0.0f while the effect's radius is the int 0. Boxed values keep their
    /// literal types, so each must be unboxed as the type it was stored with.
    /// </summary>
    private static Hashtable _data =
            new Hashtable {
{"_id", 30037},
{"_name", "composite_alloys"},
{"_description", "composite_alloys_desc"},
{"_super_class", "InstantSkill"},
{"_aura", 	false},
{"_rotate", false},
{"_countdown", 1000.0f},
{"_range", 0.0f},
{"_target", Baseclass.target_self},
{"_targets_count", 1},
{"_projectile_speed", 25.0f},
{"_icon", "composite_alloys"},
{"_trigger", "tick"},
{"_cast_sound", string.Empty},
{"_item_name", "CompositeAlloys"},
{"_effects", new ISkillEffect[]{
        new SkillEffectAttribute(new Hashtable {
                {"value", 6},
                {"type", 0},
                {"radius", 0},
                {"duration", 1000},
                {"field", "armor"},
                {"can_be_dispell", "false"}
			}),
        }
},
{"_item_category", "NoCategory"},
};

    public static Baseclass _base_class = new Baseclass(typeof(CompositeAlloys), _data);
}
