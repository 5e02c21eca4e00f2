/*
 * Defines critical strike as a static, self-targeted instant skill, registered with the
 * CriticalStrike type through the Baseclass that every instance returns.
 */
using UnityEngine;
using System.Collections;

public class CriticalStrikeBase : InstantSkill {
public override Baseclass base_class { get { return _base_class; } }
    /// <summary>
    /// Instead of an _effects array, the effect is given as a class-name string in _effect_class,
    /// with its settings (radius 0.2f, duration 1000) in _effect_data.
    /// </summary>
    private static Hashtable _data = new Hashtable {
        {"_id", 30028},
        {"_name", "critical_strike"},
        {"_description", "critical_strike_desc"},
        {"_super_class", "InstantSkill"},
        {"_aura", 	false},
        {"_rotate", false},
        {"_countdown", 1000.0f},
        {"_range", 1.0f},
        {"_target", Baseclass.target_self},
        {"_targets_count", 1},
        {"_projectile_speed", 25.0f},
        {"_icon", "critical_strike"},
        {"_trigger", "tick"},
        {"_cast_sound", string.Empty},
        {"_effect_class", "SkillEffectCriticalHit"},
        {"_effect_data",
			new Hashtable {
				{"value", 2},
				{"duration", 1000},
				{"radius", 0.2f},
				{"can_be_dispell", "false"}
        	}
        },
		{"_item_name", "CriticalStrike"},
    };

    public static Baseclass _base_class = new Baseclass(typeof(CriticalStrike), _data);
}
