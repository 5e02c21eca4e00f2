/*
 * Builds the courage scroll as a static aura skill: _aura is true, it targets
 * Baseclass.target_friendly with range 10, it uses the prefab at _aura_effect_path, and one
 * attribute effect adds 20 to damage, all shared through Baseclass.
 */
using UnityEngine;
using System.Collections;

public class CourageScrollSkillBase : AuraSkill {
public override Baseclass base_class { get { return _base_class; } }

    /// <summary>
    /// The effect's duration is 0, while the outer _duration is 1.
    /// </summary>
    private static Hashtable _data = 
           new Hashtable{
{"_id", 2014},
{"_name", "Courage field"},
{"_description", "skill_default_desc"},
{"_super_class", "AuraSkill"},
{"_aura", 	true},
{"_rotate", false},
{"_countdown", 0.0f},
{"_range", 10.0f},
{"_target", Baseclass.target_friendly},
{"_targets_count", 0},
{"_projectile_speed", 25.0f},
{"_trigger", "tick"},
{"_cast_sound", string.Empty},
{"_aura_effect_path", "Prefubs/Scrolls/CourageScroll"},
{"_effects", new ISkillEffect[]{
		new SkillEffectAttribute(new Hashtable {
				{"value", 20},
				{"type", 1},
				{"radius", 0},
				{"field", "damage"},
				{"duration", 0}
			}),
        }
},
{"_item_name", "CourageScrollSkill"},
{"_item_category", "NoCategory"},
{"_duration", 1},
};

    public static Baseclass _base_class = new Baseclass(typeof(CourageScrollSkill), _data);
}
