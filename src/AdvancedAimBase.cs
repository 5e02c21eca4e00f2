/*
 * Defines the advanced aim skill as static data: a self-targeted instant skill whose two effects,
 * a critical hit and a range attribute, are built once and shared through the Baseclass that
 * base_class returns.
 */
using UnityEngine;
using System.Collections;

public class AdvancedAimBase : InstantSkill {
public override Baseclass base_class { get { return _base_class; } }
    /// <summary>
    /// Both effects last 1000, the same as _countdown; the critical hit radius is the float 0.1f,
    /// while value and duration are boxed ints.
    /// </summary>
    private static Hashtable _data = new Hashtable {
        {"_id", 30041},
        {"_name", "advanced_aim"},
        {"_description", "advanced_aim_desc"},
        {"_super_class", "InstantSkill"},
        {"_aura", 	false},
        {"_rotate", false},
        {"_countdown", 1000.0f},
        {"_range", 1.0f},
        {"_target", Baseclass.target_self},
        {"_targets_count", 1},
        {"_projectile_speed", 25.0f},
        {"_icon", "advanced_aim"},
        {"_trigger", "tick"},
        {"_cast_sound", string.Empty},
        {"_effects", new ISkillEffect[]{
			new SkillEffectCriticalHit(new Hashtable {
				{"value", 2},
				{"duration", 1000},
				{"radius", 0.1f},
				{"can_be_dispell", "false"}
        	}),
            new SkillEffectAttribute(new Hashtable {
				{"value", 7},
				{"type", 0},
				{"field", "range"},
				{"duration", 1000},
				{"can_be_dispell", "false"}
        	}),
        	}
        },
        {"_item_name", "AdvancedAim"},
    };

    public static Baseclass _base_class = new Baseclass(typeof(AdvancedAim), _data);
}
