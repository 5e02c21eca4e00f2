/*
 * Defines blocking rockets as static skill data: an instant skill that fires on the success_attack
 * trigger rather than tick and applies a stackable attack_rate attribute, handed with the
 * BlockingRockets type to the shared Baseclass.
 */
using UnityEngine;
using System.Collections;

public class BlockingRocketsBase : InstantSkill {
public override Baseclass base_class { get { return _base_class; } }
    /// <summary>
    /// Each stack adds -8 for duration 3: twelve stacks sum to -96, and a thirteenth would reach
    /// -104, past the -100 cap.
    /// </summary>
    private static Hashtable _data =
    new Hashtable {
{"_id", 30059},
{"_name", "blocking_rockets"},
{"_description", "blocking_rockets_desc"},
{"_super_class", "InstantSkill"},
{"_aura", 	false},
{"_rotate", false},
{"_countdown", 0.0f},
{"_range", 1.0f},
{"_target", 160},
{"_targets_count", 1},
{"_projectile_speed", 25.0f},
{"_icon", "blocking_rockets"},
{"_trigger", "success_attack"},
{"_cast_sound", string.Empty},
{"_item_name", "BlockingRockets"},

{"_effects", new ISkillEffect[]{
			new SkillEffectStackableAttribute(new Hashtable {
					{"value", -8f},
                    {"type", 1},
                    {"field", "attack_rate"},
                    {"duration", 3},
                    {"cap", -100.0f},
                    {"can_be_dispell", "false"}
			}),
        }
},


{"_item_category", "NoCategory"},

};

    public static Baseclass _base_class = new Baseclass(typeof(BlockingRockets), _data);
}
