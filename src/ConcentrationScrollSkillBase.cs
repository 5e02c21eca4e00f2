/*
 * Declares the concentration scroll as static data: an instant skill with a
 * SkillEffectConcentration of value 100 lasting 15, given with the ConcentrationScrollSkill type
 * to one shared Baseclass.
 */
using UnityEngine;
using System.Collections;

public class ConcentrationScrollSkillBase : InstantSkill {
public override Baseclass base_class { get { return _base_class; } }

    /// <summary>
    /// This entry set has no _icon key, and its _target is the raw number 64 rather than a
    /// Baseclass constant.
    /// </summary>
    private static Hashtable _data = 
            new Hashtable{
{"_id", 2028},
{"_name", "Concentration field"},
{"_description", "skill_default_desc"},
{"_super_class", "InstantSkill"},
{"_aura", 	false},
{"_rotate", false},
{"_countdown", 0.0f},
{"_range", 10.0f},
{"_target", 64},
{"_targets_count", 0},
{"_projectile_speed", 25.0f},
{"_trigger", "tick"},
{"_cast_sound", string.Empty},
{"_effects", new ISkillEffect[]{
		new SkillEffectConcentration(new Hashtable {
				{"value", 100},
				{"type", 1},
				{"duration", 15},
			}),
    }
},
{"_item_name", "ConcentrationScrollSkill"},
{"_item_category", "NoCategory"},
{"_duration", 1},
};

    public static Baseclass _base_class = new Baseclass(typeof(ConcentrationScrollSkill), _data);
}
