/*
 * Describes armored body as static data: a self-targeted instant skill adding 35 to max_hitpoints
 * for 1000, registered with the ArmoredBody type in a shared Baseclass.
 */
using UnityEngine;
using System.Collections;

public class ArmoredBodyBase : InstantSkill {
public override Baseclass base_class { get { return _base_class; } }
    /// <summary>
    /// Entry order inside a Hashtable carries no meaning, so putting _item_category before
    /// _item_name changes nothing. A repeated key would make Add throw during type initialization.
    /// </summary>
    private static Hashtable _data =
            new Hashtable {
{"_id", 30003},
{"_name", "armoredbody"},
{"_description", "armoredbody_desc"},
{"_super_class", "InstantSkill"},
{"_aura", 	false},
{"_rotate", false},
{"_countdown", 1000.0f},
{"_range", 1.0f},
{"_target", Baseclass.target_self},
{"_targets_count", 1},
{"_projectile_speed", 25.0f},
{"_icon", "active_alloy"},
{"_trigger", "tick"},
{"_cast_sound", string.Empty},
{"_effects", new ISkillEffect[]{
		new SkillEffectAttribute(new Hashtable {
				{"duration", 1000},
                {"value", 35},
				{"type", 1},
                {"field", "max_hitpoints"},
                {"can_be_dispell", "false"}
			}),
        }
},
{"_item_category", "NoCategory"},
{"_item_name", "ArmoredBody"},

};

    public static Baseclass _base_class = new Baseclass(typeof(ArmoredBody), _data);
}
