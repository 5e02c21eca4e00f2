/*
 * Holds the hero power-up scroll as static data: an instant skill with one attribute effect on
 * field "all", passed with the AncientHeroScrollSkill type to the Baseclass that all instances
 * share.
 */
using UnityEngine;
using System.Collections;

public class AncientHeroScrollSkillBase : InstantSkill {
public override Baseclass base_class { get { return _base_class; } }

    /// <summary>
    /// No _target or duration entry is set, and countdown, range and targets count are all zero.
    /// </summary>
    private static Hashtable _data =
            new Hashtable {
{"_id", 30034},
{"_name", "hero_powerup"},
{"_description", "hero_powerup_desc"},
{"_super_class", "InstantSkill"},
{"_aura", 	false},
{"_rotate", false},
{"_countdown", 0.0f},
{"_range", 0.0f},
{"_targets_count", 0},
{"_projectile_speed", 25.0f},
{"_icon", "armor_aura"},
{"_trigger", "tick"},
{"_cast_sound", string.Empty},
{"_effects", new ISkillEffect[]{
		new SkillEffectAttribute(new Hashtable {
				{"value", 5},
				{"type", 1},
				{"field", "all"}
			}),
    }
},
{"_item_name", "AncientHeroScrollSkill"},
{"_item_category", "NoCategory"},
};

    public static Baseclass _base_class = new Baseclass(typeof(AncientHeroScrollSkill), _data);
}
